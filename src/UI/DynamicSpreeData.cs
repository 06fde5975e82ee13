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
    /// Grants the rewards locally through CommonUtil, then stores them on the server.
    /// </summary>
    public void CostSuccess()
    {
        foreach (DynamicSpreeItem item in contents)
        {
            CommonUtil.setLocalRewardByType(item.itemId, item.count);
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
        Interface.RecordChange();
        SoundManager.instance.PlayBuySuccess();
        DialogRootController.instance.ShowDialog(DialogType.BuySuccess);
    }
}
