/*
 * Controls the upgrade button for one part type on the selected motor. Every frame it finds that
 * part on the current motor, then shows the price of the next grade; at the last grade it hides
 * the button and shows the max tag instead. UpdateUnit charges that price through CostInfo, and
 * diamond prices are first registered with DiamondBuyQueue, whose DoDiamondBuy calls UpdateUnit
 * back. On success it lowers the cached currency and sends the level-up to Interface, whose
 * callback runs CostSuccess. During the menu guide the upgrade is sent without charging.
 */
using UnityEngine;

public class UpdateUnitButton : MonoBehaviour {

	public MotorUnitType type;

	public UILabel costLabel;

	public UISprite costIcon;

	public UIButton updateButton;

	public GameObject maxTag;

	private MotorData motorData;

	private MotorUnit motorUnit;

	/// <summary>
	/// Position of the tracked part in motorUnits, sent with level-up requests; it stays -1 until a
	/// matching part is found.
	/// </summary>
	private int unitIndex = -1;

	/// <summary>
	/// Cached price and type of the next grade, so the label and icon are rewritten only when they
	/// change.
	/// </summary>
	private int costValue;

	private CostType costType = CostType.None;

	// Use this for initialization
	void Start () {
		UpdateLogic ();
	}
	
	// Update is called once per frame
	void Update () {
		UpdateLogic ();
    }

	void UpdateLogic() {
		UpdateCurrentMotor();
		// A grade below Length - 1 has a next grade to buy. E.g. with 5 grade infos, grades 0 to 3
		// show a price and grade 4 shows the max tag.
		if (motorUnit.unitGrade < motorUnit.unitGradeInfos.Length - 1) {
			if(!updateButton.gameObject.activeInHierarchy) {
				updateButton.gameObject.SetActive(true);
			}
			if (costValue != motorUnit.unitGradeInfos[motorUnit.unitGrade + 1].buyCost.value) {
				costValue = motorUnit.unitGradeInfos[motorUnit.unitGrade + 1].buyCost.value;
				motorUnit.unitGradeInfos[motorUnit.unitGrade + 1].buyCost.UpdateLabel(costLabel);
            }
			if (costType != motorUnit.unitGradeInfos[motorUnit.unitGrade + 1].buyCost.type) {
				costType = motorUnit.unitGradeInfos[motorUnit.unitGrade + 1].buyCost.type;
				motorUnit.unitGradeInfos[motorUnit.unitGrade + 1].buyCost.UpdateIcon(costIcon);
			}
			if (maxTag.activeInHierarchy) {
				maxTag.SetActive(false);
            }
		} else if (motorUnit.unitGrade >= motorUnit.unitGradeInfos.Length - 1) {
			if(updateButton.gameObject.activeInHierarchy) {
				updateButton.gameObject.SetActive(false);
			}
			if (!maxTag.activeInHierarchy) {
				maxTag.SetActive(true);
			}
		}
    }

	private void UpdateCurrentMotor() {
		// This is a reference comparison, so the part lookup reruns only when another motor is
		// selected. If several parts share the type, the last one is kept.
		if (motorData != MotorShowController.instance.SelectedMotor()) {
			motorData = MotorShowController.instance.SelectedMotor();
			for (int i = 0; i < motorData.motorUnits.Length; i++) {
				if (motorData.motorUnits[i].type == type) {
					motorUnit = motorData.motorUnits[i];
					unitIndex = i;
				}
			}
		}
	}

	public void UpdateUnit() {
		// The saved counts are reloaded (defaults 500 gold and 20 diamonds) before they are sent
		// with the request.
		GameData.goldCount = CommonUtil.GetDataInt("GoldCount", 500);
		GameData.diamondCount = CommonUtil.GetDataInt("DiamondCount", 20);
		// While the menu guide shows and motor 0's first part is below grade 2, the upgrade is
		// sent with no charge and the guide moves on to its end step.
		if (GameData.motorDatas [0].motorUnits [0].unitGrade < 2 && GameData.isShowMenuGuide) {
			Interface.MotorUnitLevelUp(motorData.motorIndex, unitIndex, GameData.motorDatas [0].motorUnits [0].unitGrade + 1, GameData.goldCount, GameData.diamondCount, (ondone) => {
				CostSuccess();
			});

			// 升级部件
			GuideExeMessage.instance.CloseGuide();
			GuideExeMessage.instance.ShowGuide(GuideType.END_UPDATE_MOTOR);
		} else {
			// A diamond price is queued so the confirmation flow in DiamondBuyQueue can run this
			// method again.
			if (motorUnit.unitGradeInfos[motorUnit.unitGrade + 1].buyCost.type == CostType.Diamond) {
				DiamondBuyQueue.instance.AddUpdateUnit (motorUnit.unitGradeInfos [motorUnit.unitGrade + 1].buyCost.value, this);
			}
			// The callback runs only when CostInfo reports success. It subtracts the price from
			// the cached count of its currency and records the spend for events before sending the
			// level-up request.
			motorUnit.unitGradeInfos[motorUnit.unitGrade + 1].buyCost.Cost(gameObject, (isSuccess) => {
				switch (motorUnit.unitGradeInfos[motorUnit.unitGrade + 1].buyCost.type) {
				case CostType.Gold:
					GameData.goldCount -= motorUnit.unitGradeInfos[motorUnit.unitGrade + 1].buyCost.value;
					UI.EventController.instance.CollectDataByType (UI.EventContentType.AddUpCostGold, motorUnit.unitGradeInfos[motorUnit.unitGrade + 1].buyCost.value);
					break;
				case CostType.Diamond:
					GameData.diamondCount -= motorUnit.unitGradeInfos[motorUnit.unitGrade + 1].buyCost.value;
					UI.EventController.instance.CollectDataByType (UI.EventContentType.AddUpCostDiamond, motorUnit.unitGradeInfos[motorUnit.unitGrade + 1].buyCost.value);
					break;
				}

				// The new grade is one above the grade stored in UserAllInfo for this motor and
				// part, and the reduced counts are sent with it.
				Interface.MotorUnitLevelUp(motorData.motorIndex, unitIndex, UserAllInfo.allInfo.motorDatas[motorData.motorIndex].motorUnits[unitIndex].unitGrade + 1, GameData.goldCount, GameData.diamondCount, (ondone) => {
					CostSuccess();
				});
			});
		}
	}
	
	/// <summary>
	/// Runs after the level-up request completes.
	/// </summary>
	public void CostSuccess() {
        MissionDataCollector.CollectUpdateMotor(1);
        SoundManager.instance.PlayUpGrade();
        MotorShowController.instance.ShowUpdateGlow();

		// The first upgrade of motor 0's first part while the update guide is pending turns that
		// guide off in memory, in saved data and through Interface. Any other upgrade is reported
		// to analytics as a purchase and a use.
		if (GameData.isNeedUpdateGuide && motorData.motorIndex == 0 && motorData.motorUnits[0].unitGrade >= 1) {
			GameData.isNeedUpdateGuide = false;
			CommonUtil.SetDataBool ("isNeedUpdateGuide", false);
			Interface.NeedUpdateGuideChange (false, null);
		}
		else
		{
			// Reads the price of the grade after the current one.
			TalkingDataAnalytics.ItemPurchase("升级部件M:" + motorData.motorIndex, 1, motorUnit.unitGradeInfos[motorUnit.unitGrade + 1].buyCost);
			TalkingDataAnalytics.ItemUse("升级部件M:" + motorData.motorIndex);
		}
		
		UI.StartBoard.instance.UpdateMotorUpdateBoard ();
    }

}
