/*
 * Runs the logo scene. Awake calls BillingManager.IsComing. EnterMenuScene starts an asynchronous
 * load of MenuScene once and stores the operation in GameData.asyncMenuScene, so other code can
 * read its progress.
 */
using System.Collections;

using UnityEngine;


namespace UI
{
    public class LogoController : MonoBehaviour
    {
        private bool isStartGame;

        void Awake()
        {          
            BtnHandlerStartGame();
        }
        [SerializeField]
        private GameObject startGameTip;

        private bool isEnterGame;
        public void StartGame()
        {
            isStartGame = true;
        }
        IEnumerator loadMenuScene()
        {
            GameData.asyncMenuScene = Application.LoadLevelAsync("MenuScene");
            yield return GameData.asyncMenuScene;
        }
        public void BtnHandlerStartGame()
        {
            BillingManager.IsComing();
        }
        public void EnterMenuScene()
        {
            // The flag keeps repeated calls from starting a second load.
            if (!isEnterGame)
            {
                Debug.LogError("come in EnterMenuScene");
                StartCoroutine(loadMenuScene());
                isEnterGame = true;
            }
        }
    }
}
