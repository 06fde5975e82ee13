/*
 * Polls every frame until GameDataManager.isLoadDataFinished is set, then shows the saved motor
 * through GameData.motorShowIndex and raises isLoadGarageFinished, which MenuUIManager waits on.
 * The object deactivates itself once the menu reaches START_LOAD.
 */
using UnityEngine;

public class GarageManager : MonoBehaviour
{
    public static bool isLoadGarageFinished;
    public static GarageManager instance;
    private bool isStartLoadGarage;


    private void Awake()
    {

        instance = this;
    }

    private void Start()
    {
        isLoadGarageFinished = false;
        isStartLoadGarage = false;
    }


    private void Update()
    {
        if (GameDataManager.isLoadDataFinished && !isStartLoadGarage)
        {
            // Set before loadGarage runs, so later frames never repeat it.
            isStartLoadGarage = true;
            loadGarage();
        }
        if (MenuRootController.instance.currentType() == MenuType.START_LOAD)
        {
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 摩托车菜单加载
    /// </summary>
    private void loadGarage()
    {

        MotorShowController.instance.ShowByIndex(GameData.motorShowIndex);
        isLoadGarageFinished = true;
    }
}
