/*
 * Waits each frame for GarageManager.isLoadGarageFinished. Then, once, it shows the menu root,
 * hides the dialog and load roots, raises isLoadUIFinished and starts the menu music.
 */
using UnityEngine;

public class MenuUIManager : MonoBehaviour
{
    public MenuRootController menuRoot;
    public DialogRootController dialogRoot;
    public GameObject loadRoot;
    private bool isStartLoadUI;

    private bool Showbool = true;

    public static bool isLoadUIFinished = false;


    private void Start()
    {
        isStartLoadUI = false;
        Showbool = true;
        isLoadUIFinished = false;
    }

    private void Update()
    {
        // Start resets isStartLoadUI and Showbool together, and either flag alone is enough to
        // keep loadUI from running twice.
        if (GarageManager.isLoadGarageFinished && !isStartLoadUI && Showbool)
        {
            isStartLoadUI = true;
            loadUI();
            Showbool = false;
            Debug.LogError("进来几次....");
        }
    }
    /// <summary>
    /// 菜单加载
    /// </summary>
    private void loadUI()
    {
        menuRoot.Show();
        dialogRoot.Show(false);
        loadRoot.SetActive(false);
        isLoadUIFinished = true;
        SoundManager.instance.PlayMenuBackGroundMusic();
    }
}
