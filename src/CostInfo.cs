/*
 * Describes one price (a currency type and an amount) and runs the purchase for it. Cost checks
 * saved gold or diamonds against the amount, or hands money and month-card prices to
 * BillingManager. On a local success it reports back through CostSuccess. The result goes to the
 * callback stored by Cost or myCost if one was given; otherwise it is broadcast as a message to
 * the receiver GameObject, so one of the two must be set first. The type also selects the icon and
 * label text shown for the price.
 */
using UnityEngine;
using System;

[Serializable]
public class CostInfo {
    // 兑换比例
    public static int YuanToDiamond = 10;
    public static int YuanToGold = 1250;
    public static int DiamondToGold = 80;

    public CostType type;
    public int value;
    public string payCode;
    private GameObject receiver;

    // 自定义的回调代理
    private Action<bool> _onDone;

    public Action<bool> m_onDone;

    /// <summary>
    /// Activates only the icon whose array index equals the numeric CostType value and hides the
    /// rest, so the array order has to follow the enum order.
    /// </summary>
    public void UpdateIcon(GameObject[] costIcons) {
        for (int i = 0; i < costIcons.Length; i++) {
            if (i == (int)type) {
                costIcons[i].SetActive(true);
            }
            else {
                costIcons[i].SetActive(false);
            }
        }
    }

    public void UpdateIcon(UISprite costIcon) {
        costIcon.spriteName = UI.UIInfo.GetCostIconName(type);
    }

    public void UpdateLabel(UILabel costLabel) {
        // A value of zero is shown as the text 0.10 rather than 0. Money and month-card prices get
        // a .00 suffix, so 6 yuan reads 6.00 while 300 gold reads 300.
        if (value == 0) {
            costLabel.text = "0.10";
        }
        else {
            costLabel.text = value + (type == CostType.Yuan || type == CostType.MonthCard ? ".00" : string.Empty);
        }
    }

    /// <summary>
    /// Grants value as a bonus. Gold is re-read from saved data (default 500) before the new total
    /// is sent, diamonds are added to the user info count, and other types grant nothing here.
    /// </summary>
    public void GetHandsel() {
        switch (type)
        {
            case CostType.Gold:
			GameData.goldCount = CommonUtil.GetDataInt("GoldCount", 500);
			Interface.GoldChange(GameData.goldCount + value, false, (ondone) => { });
                break;
            case CostType.Diamond:
			Interface.DiamondChange(UserAllInfo.allInfo.diamond + value, false, (ondone) => { });
                break;
            case CostType.Yuan:
            break;
            case CostType.MonthCard:
            break;
            case CostType.Lottery:
            break;
        }
    }

    /// <summary>
    /// Stores the receiver and callback without charging anything, so a later CostSuccess or
    /// GetSuccess reports to them.
    /// </summary>
    public void myCost(GameObject receiver, Action<bool> onDone = null) {
        this.receiver = receiver;
        _onDone = onDone;
    }

    public void Cost(GameObject receiver, Action<bool> onDone = null) {
        this.receiver = receiver;
        _onDone = onDone;

        UnityEngine.Debug.LogError("type..."+type);
        switch (type) {
            case CostType.Gold:
			// The saved count is reloaded first so the comparison uses the persisted value
			// (default 500) rather than the cached one.
			GameData.goldCount = CommonUtil.GetDataInt("GoldCount", 500);
			if (GameData.goldCount >= value) {
                    CostSuccess();
                }
                else {
				// On a shortfall the missing amount goes to the deficiency dialog before it opens,
				// e.g. 1000 needed minus 700 held gives 300. No success is reported in this
				// branch.
				UI.GoldDeficiencyByMoneyDialog.ShortDiamond = value - GameData.goldCount;
                    DialogRootController.instance.ShowDialog(DialogType.GoldDeficiencyByMoney);
                }
                break;
            case CostType.Diamond:
            // Lottery prices are paid in diamonds through the same check.
            case CostType.Lottery:
			GameData.diamondCount = CommonUtil.GetDataInt("DiamondCount", 20);
			UnityEngine.Debug.LogError("1 : " + GameData.diamondCount + "  2: " + value);
			if (GameData.diamondCount >= value) {
                    CostSuccess();
                }
                else {
				UI.DiamondDeficiencyDialog.ShortDiamond = value - GameData.diamondCount;
                    DialogRootController.instance.ShowDialog(DialogType.DiamondDeficiency);
                }
                break;
            case CostType.Yuan:
                 // Real-money payment is handed to BillingManager together with this object, whose
                 // receiver and callback were stored above.
                 BillingManager.instance.DoBilling(this);
                break;
            case CostType.MonthCard:
                    // A month-card purchase needs a network connection and an available month
                    // card. Either failure shows its own dialog and returns without billing.
                    if (!Interface.isNetworkConnected()) 
					{
                         UnityEngine.Debug.LogError("11");
                        DialogRootController.instance.ShowDialog(DialogType.NoConnection);
                        return;
                   	}
                    if (!UserAllInfo.allInfo.isMonthAvailable)
                    {
                         DialogRootController.instance.ShowDialog(DialogType.RevicedMonth);
                        return;
                   }
				BillingManager.instance.DoMonthBilling( false);
                break;
        }
    }

    public void CostSuccess() {
        // A set callback takes priority and is always passed true. The broadcast fallback needs
        // receiver to be non-null.
        if (_onDone != null) {
            _onDone(true);
        }
        else {
            receiver.BroadcastMessage("CostSuccess");
        }
    }

    public void GetSuccess() {
        if (_onDone != null) {
            _onDone(true);
        }
        else {
            receiver.BroadcastMessage("GetSuccess");
        }
    }

    /// <summary>
    /// Only money and month-card purchases show the purchase-success dialog; other types do
    /// nothing.
    /// </summary>
    public void ShowSuccess() {
        switch (type)
        {
            case CostType.Yuan:
            case CostType.MonthCard:
                DialogRootController.instance.ShowDialog(DialogType.BuySuccess);
                break;
            default:
            break;
        }  
    }

    public void setReceiver(GameObject receiver) {
        this.receiver = receiver;
    }
}
