using UnityEngine;

namespace UI
{
	/// <summary>
	/// Raises every part of the shown motor to its last grade for one diamond price: the diamond
	/// prices of the grades left, plus their gold prices turned into diamonds at DiamondToGold,
	/// rounded up. Hidden once nothing is left to raise.
	/// </summary>
	public class AllUpdateMotorButton : MonoBehaviour
	{
		public UILabel costLabel;

		private CostInfo cost = new CostInfo();

		private MotorData motorData;

		public void UpdateInfo()
		{
			motorData = MotorShowController.instance.SelectedMotor();
			int gold = 0;
			int diamond = 0;
			for (int i = 0; i < motorData.motorUnits.Length; i++)
			{
				MotorUnit unit = motorData.motorUnits[i];
				for (int j = unit.unitGrade + 1; j < unit.unitGradeInfos.Length; j++)
				{
					if (unit.unitGradeInfos[j].buyCost.type == CostType.Diamond)
					{
						diamond += unit.unitGradeInfos[j].buyCost.value;
					}
					else
					{
						gold += unit.unitGradeInfos[j].buyCost.value;
					}
				}
			}
			cost.type = CostType.Diamond;
			cost.value = diamond + (gold + CostInfo.DiamondToGold - 1) / CostInfo.DiamondToGold;
			cost.UpdateLabel(costLabel);
			gameObject.SetActive(cost.value > 0);
		}

		public void OnClick()
		{
			UpdateInfo();
			DiamondBuyQueue.instance.AddAllUpdateUnit(cost.value, this);
			cost.Cost(gameObject, (isSuccess) => {
				GameData.diamondCount -= cost.value;
				GameData.goldCount = CommonUtil.GetDataInt("GoldCount", 500);
				EventController.instance.CollectDataByType(EventContentType.AddUpCostDiamond, cost.value);
				for (int i = 0; i < motorData.motorUnits.Length; i++)
				{
					int lastGrade = motorData.motorUnits[i].unitGradeInfos.Length - 1;
					MissionDataCollector.CollectUpdateMotor(lastGrade - motorData.motorUnits[i].unitGrade);
					Interface.MotorUnitLevelUp(motorData.motorIndex, i, lastGrade, GameData.goldCount, GameData.diamondCount, (ondone) => { });
				}
				SoundManager.instance.PlayUpGrade();
				MotorShowController.instance.ShowUpdateGlow();
				StartBoard.instance.UpdateMotorUpdateBoard();
			});
		}
	}
}
