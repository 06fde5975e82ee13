/*
 * Starts a TalkingDataGA analytics session when the component starts, using app and channel IDs
 * from BillingManager, and ends it when the component is destroyed. The static methods are the
 * game's analytics entry points for accounts, events, levels, currency and items. The PropType and
 * WeaponType overloads of ItemPurchase and ItemUse turn the enum value into a fixed item label.
 * They then pass that label, with the other arguments unchanged, to the string overload of the
 * same method.
 */
using UnityEngine;

public class TalkingDataAnalytics : MonoBehaviour
{
    #region Properties
    #endregion

    #region Methods

    /// <summary>
    /// Unity calls Start once before the first frame, so the session opens only after this
    /// component is enabled in a loaded scene.
    /// </summary>
    void Start()
    {
        // Both IDs are read from BillingManager at call time, so they must be available by the
        // time Start runs.
        TalkingDataGA.OnStart(BillingManager.TalkingDataAppID(), BillingManager.TalkingDataChannelID());
    }

    void OnDestroy()
    {
        // Closes the session opened in Start, which ties the session's life to this GameObject's
        // life.
        TalkingDataGA.OnEnd();
    }

    #endregion


    public static void SetAccount()
    {
    }

    #region Event
    public static void SetEvent(string eventID)
    {
    }
    #endregion

    #region Level
    public static void BeginLevel(LevelData _data)
    {
    }

    public static void FailLevel(LevelData _data, bool isQuit = false)
    {
    }

    public static void CompletedLevel(LevelData _data)
    {
    }
    #endregion

    #region Bank
    public static void CurrencyRequest(string orderId, CostInfo costInfo)
    {
    }

    public static void CurrencySuccess(string orderId)
    {
    }

    public static void CurrencyReward(int count, bool isGold, string reason)
    {
    }
    #endregion

    #region Item

    public static void ItemPurchase(string itemName, int count, CostInfo costInfo)
    {
    }


    public static void ItemPurchase(string itemName, int count, int costCount)
    {
    }


    /// <summary>
    /// The same PropType-to-label table appears in the other PropType overloads of ItemPurchase and
    /// ItemUse. A new PropType has to be added to all three, or that item is reported under an
    /// empty name.
    /// </summary>
    public static void ItemPurchase(PropType type, int count, CostInfo costInfo)
    {

        string itemName = string.Empty;

        switch (type)
        {
            case PropType.Roll:
                itemName = "随机道具";
                break;
            case PropType.Missile:
                itemName = "导弹";
                break;
            case PropType.Performance:
                itemName = "提升属性";
                break;
            case PropType.Reserve:
                itemName = "氮气翻倍";
                break;
            case PropType.RevivalSprint:
                itemName = "重置加速";
                break;
            case PropType.StartSprint:
                itemName = "开局冲刺";
                break;
            case PropType.Shield:
                itemName = "抵御伤害";
                break;
            case PropType.AddNitrogen:
                itemName = "氮气瓶";
                break;
            // Any PropType not listed above leaves itemName as string.Empty, and that empty name
            // is still forwarded.
            default:
                break;
        }


        // itemName is a string, so overload resolution picks ItemPurchase(string, int, CostInfo),
        // and count and costInfo pass through unchanged.
        ItemPurchase(itemName, count, costInfo);
    }

    public static void ItemPurchase(PropType type, int count, int costCount)
    {

        string itemName = string.Empty;

        switch (type)
        {
            case PropType.Roll:
                itemName = "随机道具";
                break;
            case PropType.Missile:
                itemName = "导弹";
                break;
            case PropType.Performance:
                itemName = "提升属性";
                break;
            case PropType.Reserve:
                itemName = "氮气翻倍";
                break;
            case PropType.RevivalSprint:
                itemName = "重置加速";
                break;
            case PropType.StartSprint:
                itemName = "开局冲刺";
                break;
            case PropType.Shield:
                itemName = "抵御伤害";
                break;
            case PropType.AddNitrogen:
                itemName = "氮气瓶";
                break;
            default:
                break;
        }


        // Forwards to the string overload that takes a plain int cost instead of a CostInfo.
        ItemPurchase(itemName, count, costCount);
    }

    /// <summary>
    /// This weapon table is repeated in ItemUse(WeaponType), and an unlisted WeaponType falls to
    /// default and reports an empty name.
    /// </summary>
    public static void ItemPurchase(WeaponType type, int count, CostInfo costInfo)
    {

        string itemName = string.Empty;

        switch (type)
        {
            case WeaponType.Cactus:
                itemName = "仙人掌";
                break;
            case WeaponType.Chain:
                itemName = "链条";
                break;
            case WeaponType.Bat:
                itemName = "棒球棍";
                break;
            case WeaponType.Boots:
                itemName = "靴子";
                break;
            default:
                break;
        }


        ItemPurchase(itemName, count, costInfo);
    }

    public static void ItemUse(string itemName)
    {
    }

    public static void ItemUse(PropType type)
    {
        string itemName = string.Empty;

        switch (type)
        {
            case PropType.Roll:
                itemName = "随机道具";
                break;
            case PropType.Missile:
                itemName = "导弹";
                break;
            case PropType.Performance:
                itemName = "提升属性";
                break;
            case PropType.Reserve:
                itemName = "氮气翻倍";
                break;
            case PropType.RevivalSprint:
                itemName = "重置加速";
                break;
            case PropType.StartSprint:
                itemName = "开局冲刺";
                break;
            case PropType.Shield:
                itemName = "抵御伤害";
                break;
            case PropType.AddNitrogen:
                itemName = "氮气瓶";
                break;
            default:
                break;
        }

        // Resolves to ItemUse(string), so every item use ends up on the single string-based path.
        ItemUse(itemName);
    }

    public static void ItemUse(WeaponType type)
    {
        string itemName = string.Empty;

        switch (type)
        {
            case WeaponType.Cactus:
                itemName = "仙人掌";
                break;
            case WeaponType.Chain:
                itemName = "链条";
                break;
            case WeaponType.Bat:
                itemName = "棒球棍";
                break;
            case WeaponType.Boots:
                itemName = "靴子";
                break;
            default:
                break;
        }

        // Same forwarding as the PropType version, using the weapon label.
        ItemUse(itemName);
    }

    #endregion
}
