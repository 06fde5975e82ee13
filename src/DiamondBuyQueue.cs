/*
 * Holds a single pending diamond purchase and lets a confirmation dialog drive it. Each Add method
 * first clears everything with RemoveAll, then records the diamond price, one flag and the object
 * that can complete the purchase, so only the latest request is kept. ExecuteNext checks saved
 * diamonds against that price and, when there are enough, fills the labels and opens the
 * confirmation or prop-deficiency dialog. DoDiamondBuy then calls the stored object's purchase
 * method and clears the state again. Init must run before other classes use the static instance.
 */
using UnityEngine;

public class DiamondBuyQueue : MonoBehaviour {
	public static DiamondBuyQueue instance;

	public SeasonShowController seasonController;

	public UILabel countLabel;

	public UILabel infoLabel;

	private BuyMotorButton buyMotor;

	private WeaponSelectController buyWeapon;

	private UnLockSeasonButton buySeason;

	private UI.UnLockLevelButton buyLevel;

	private PropShowController buyProp;

	private BuyGoldButton buyGold;

	private UpdateUnitButton updateUnit;

	private UI.AllUpdateMotorButton allUpdateUnit;

	private bool isBuyMotor;

	private bool isBuyMissile;

	private bool isBuyCactus;

	private bool isBuySeason;

	private bool isBuyLevel;

	private bool isBuyGold;

	private bool isUpdateUnit;

	private bool isAllUpdateUnit;

	private bool isBuyProp;

	/// <summary>
	/// Price of the pending purchase. Zero means nothing is pending and makes ExecuteNext do
	/// nothing.
	/// </summary>
	private int needDiamondCount;

	public void Init() {
		instance = this;
	}

	/// <summary>
	/// Records a prop purchase with no target object. ExecuteNext only opens the prop-deficiency
	/// dialog for it, and DoDiamondBuy has no branch for it.
	/// </summary>
	public void AddBuyProp(int needCount)
	{
		RemoveAll();
		isBuyProp = true;
		needDiamondCount = needCount;
	}

	public void AddBuyMotor(int needCount, BuyMotorButton buyMotor) {
		RemoveAll();
		isBuyMotor = true;
		needDiamondCount = needCount;
		this.buyMotor = buyMotor;
	}

	public void AddBuyMissile(int needCount, PropShowController buyProp) {
		RemoveAll();
		isBuyMissile = true;
		needDiamondCount = needCount;
		this.buyProp = buyProp;
	}

	public void AddBuyCactus(int needCount, WeaponSelectController buyWeapon) {
		RemoveAll();
		isBuyCactus = true;
		needDiamondCount = needCount;
		this.buyWeapon = buyWeapon;
	}

	public void AddBuySeason(int needCount, UnLockSeasonButton buySeason) {
		RemoveAll();
		isBuySeason = true;
		needDiamondCount = needCount;
		this.buySeason = buySeason;
	}

	public void AddBuyLevel(int needCount, UI.UnLockLevelButton buyLevel) {
		RemoveAll();
		isBuyLevel = true;
		needDiamondCount = needCount;
		this.buyLevel = buyLevel;
	}

	public void AddBuyGold(int needCount, BuyGoldButton buyGold) {
		RemoveAll();
		isBuyGold = true;
		needDiamondCount = needCount;
		this.buyGold = buyGold;
	}

	public void AddUpdateUnit(int needCount, UpdateUnitButton updateUnit) {
		RemoveAll();
		isUpdateUnit = true;
		needDiamondCount = needCount;
		this.updateUnit = updateUnit;
	}

	public void AddAllUpdateUnit(int needCount, UI.AllUpdateMotorButton allUpdateUnit) {
		RemoveAll();
		isAllUpdateUnit = true;
		needDiamondCount = needCount;
		this.allUpdateUnit = allUpdateUnit;
	}

	/// <summary>
	/// Resets every flag and target and sets the price to zero, leaving no pending purchase.
	/// </summary>
	public void RemoveAll() {
		isBuyMotor = false;
		isBuyMissile = false;
		isBuyCactus = false;
		isBuySeason = false;
		isBuyLevel = false;
		isBuyGold = false;
		isUpdateUnit = false;
		isAllUpdateUnit = false;
		isBuyProp = false;
		buyMotor = null;
		buyProp = null;
		buySeason = null;
		buyLevel = null;
		buyWeapon = null;
		buyGold = null;
		updateUnit = null;
		allUpdateUnit = null;
		needDiamondCount = 0;
	}

	public void ExecuteNext() {
		// Nothing happens when no price is pending or when saved diamonds (default 0 here) fall
		// short of it.
		if (needDiamondCount > 0) {
			GameData.diamondCount = CommonUtil.GetDataInt("DiamondCount", 0);
			if (GameData.diamondCount >= needDiamondCount) {
				countLabel.text = needDiamondCount + string.Empty;
				// The flags are tested in a fixed order, but because every Add method calls
				// RemoveAll, at most one of them is set.
				if (isBuyMotor) {
					infoLabel.text = "购买赛车“" + MotorShowController.instance.SelectedMotor().motorName + "”？";
					GameData.isFromMotorView = true;
					// For motors the label is always filled, but the confirmation opens only if
					// the selected motor is still locked.
					if (MotorShowController.instance.SelectedMotor().isLock)
					{
						DialogRootController.instance.ShowDialog(DialogType.Confirm);
					}
				}
				else if (isBuyMissile) {
					infoLabel.text = "购买道具“导弹”？";
					DialogRootController.instance.ShowDialog(DialogType.Confirm);
				}
				else if (isBuyCactus) {
					infoLabel.text = "购买武器“仙人掌”？";
					DialogRootController.instance.ShowDialog(DialogType.Confirm);
				}
				else if (isBuySeason) {
					infoLabel.text = "解锁赛季“" + seasonController.SelectedSeason().seasonName + "”？";
					DialogRootController.instance.ShowDialog(DialogType.Confirm);
				}
				else if (isBuyLevel) {
					infoLabel.text = "解锁关卡“" + buyLevel.levelInfo.labLevelName.text + "”？";
					DialogRootController.instance.ShowDialog(DialogType.Confirm);
				}
				else if (isBuyGold) {
					// Shows the gold the exchange gives: diamonds paid times DiamondToGold plus
					// the bonus, e.g. 10 x 80 + 200 = 1000.
					infoLabel.text = "兑换" + (buyGold.payCost.value * CostInfo.DiamondToGold + buyGold.handselCost.value) + "金币？";
					DialogRootController.instance.ShowDialog(DialogType.Confirm);
				}
				else if (isUpdateUnit) {
					infoLabel.text = "升级赛车？";
					DialogRootController.instance.ShowDialog(DialogType.Confirm);

				}
				else if (isAllUpdateUnit) {
					infoLabel.text = "一键升满？";
					DialogRootController.instance.ShowDialog(DialogType.Confirm);
				}
				else if (isBuyProp)
				{
					DialogRootController.instance.ShowDialog(DialogType.PropDeficiency);
				}
			}
		}
	}

	/// <summary>
	/// Calls the stored target's purchase method for whichever flag is set, skipping a null target.
	/// Prop purchases have no branch here.
	/// </summary>
	public void DoDiamondBuy() {
		if (isBuyMotor) {
			if (buyMotor != null) {
				buyMotor.BuyMotor();
			}
		}
		else if (isBuyMissile) {
			if (buyProp != null) {
				buyProp.BuyProp();
			}
		}
		else if (isBuyCactus) {
			if (buyWeapon != null) {
				buyWeapon.BuySelectedWeapon();
			}
		}
		else if (isBuySeason) {
			if (buySeason != null) {
				buySeason.UnLockSeason();
			}
		}
		else if (isBuyLevel) {
			if (buyLevel != null) {
				buyLevel.OnClick();
			}
		}
		else if (isBuyGold) {
			if (buyGold != null) {
				buyGold.BuyGold();
			}
		}
		else if (isUpdateUnit) {
			if (updateUnit != null) {
				updateUnit.UpdateUnit();

			}
		}
		else if (isAllUpdateUnit) {
			if (allUpdateUnit != null) {
				allUpdateUnit.OnClick();
			}
		}
		// Clears the pending purchase in every case, so a second call does nothing until a new Add
		// call.
		RemoveAll();
	}
}
