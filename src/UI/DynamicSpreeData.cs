using System;
using System.Collections.Generic;

/// <summary>
/// A bundle: its rewards, its price and whether it was bought.
/// </summary>
[Serializable]
public class DynamicSpreeData
{
    public int spreeId;
    public int sort;
    public string spreeName;
    public string iconName;
    public List<DynamicSpreeItem> contents = new List<DynamicSpreeItem>();
    public bool isHot;
    public bool isBuyMore;
    public bool isReceive;
    public bool hasBuy;
    public SpreeCostType costType;
    public CostInfo costInfo = new CostInfo();

    /// <summary>
    /// A motor reward is item 11 with the motor id as its count.
    /// </summary>
    public bool hasMotor(int motorIndex)
    {
        for (int i = 0; i < contents.Count; i++)
        {
            if (contents[i].itemId == 11 && contents[i].count == motorIndex)
            {
                return true;
            }
        }
        return false;
    }

    public void myInit(int mspreeId, CostInfo mcostInfo, List<DynamicSpreeItem> mcontents)
    {
        spreeId = mspreeId;
        costInfo = mcostInfo;
        contents = mcontents;
    }

    public void BuySpree()
    {
        costInfo.Cost(null, (bool isSuccess) =>
            {
                if (isSuccess)
                {
                    // A bundle paid in diamonds takes them here; money is taken by the billing.
                    if (costInfo.type == CostType.Diamond)
                    {
                        Interface.DiamondChange(GameData.diamondCount -= costInfo.value, false);
                    }
                    CostSuccess();
                }
            });
    }

    /// <summary>
    /// Grants the rewards locally through CommonUtil, then sends the new values to the server.
    /// </summary>
    public void CostSuccess()
    {
        foreach (DynamicSpreeItem item in contents)
        {
            CommonUtil.setLocalRewardByType(item.itemId, item.count);
            switch (item.itemId)
            {
                case 0:
                    Interface.GoldChange(GameData.goldCount, false);
                    break;
                case 1:
                    Interface.DiamondChange(GameData.diamondCount, false);
                    break;
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                case 7:
                case 13:
                    // Reward 2 is the missile (prop 6), 13 the nitrogen bottle (prop 7), 3 to 7 are props 1 to 5.
                    int propIndex = item.itemId == 2 ? 6 : (item.itemId == 13 ? 7 : item.itemId - 2);
                    Interface.PropCountChange(propIndex, GameData.propDatas[propIndex].propCount);
                    break;
                case 12:
                    for (int i = 0; i < item.count; i++)
                    {
                        Interface.UnlockSeason(i, GameData.diamondCount, null);
                        Interface.UnlockCheckpoint(i, 0, GameData.diamondCount, null);
                    }
                    break;
            }
        }
        if (!isBuyMore)
        {
            hasBuy = true;
            CommonUtil.SetDataBool(GameData.SPREE + spreeId, true);
        }
        if (costType == SpreeCostType.FirstSpree)
        {
            GameData.hasBuyFirstSpree = UserAllInfo.allInfo.settingDatas.hasBuyFirstSpree = true;
        }
        SoundManager.instance.PlayBuySuccess();
        DialogRootController.instance.ShowDialog(DialogType.BuySuccess);
    }
}
