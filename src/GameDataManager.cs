/*
 * Starts the load chain in Awake. It keeps the UI object across scene loads, initialises billing
 * before GameData's loaders run, and sets isLoadDataFinished (which GarageManager polls) only
 * inside the Interface.GetTime callback, after RewardDate and the missions are loaded.
 */
using UnityEngine;

public class GameDataManager : MonoBehaviour
{
    public static bool isLoadDataFinished = false;  //标志数据是否加载完毕
    public GameObject UI;       //UIRoot和EventSystem

    public BillingManager billingManager;

    private void Awake()
    {
        isLoadDataFinished = false;
        loadData();
    }

    /// <summary>
    /// 游戏数据加载
    /// </summary>
    private void loadData()
    {
        DontDestroyOnLoad(UI);
        billingManager.InitManager();
        GameData.LoadLevelData();
        GameData.LoadMotorData();
        GameData.LoadWeaponData();
        GameData.LoadPropData();
        GameData.LoadStoreData();
        GameData.LoadSetData();
        Interface.GetTime((bool ondone) => {
            RewardDate.sharedInstance().InitDate();
            GameData.LoadMissionData();
            isLoadDataFinished = true;
        });
    }
}
