/*
 * Shows the hire cost of the motor selected in MotorShowController and hires it on click.
 * HireMotor re-reads the selection and lets hiredCost.Cost take payment. CostSuccess then sends
 * the reduced gold, the motor index and the hire count plus one to Interface.MotorHired, and
 * refreshes the garage board when that call returns.
 */
using UnityEngine;

namespace UI
{
	public class HireMotorButton : MonoBehaviour
	{
		public UISprite costIcon;
		public UILabel costLabel;

		private MotorData motorData;

		void OnEnable()
		{
			UpdateInfo();
		}

		public void OnClick()
		{
			HireMotor();
		}

		void UpdateInfo()
		{
			motorData = MotorShowController.instance.SelectedMotor();
			motorData.hiredCost.UpdateIcon(costIcon);
			motorData.hiredCost.UpdateLabel(costLabel);
		}

		public void HireMotor()
		{
			motorData = MotorShowController.instance.SelectedMotor();
			motorData.hiredCost.Cost(gameObject, delegate(bool result)
				{
					CostSuccess();
				});
		}

		public void CostSuccess()
		{
			TalkingDataAnalytics.ItemPurchase("租用摩托:" + motorData.motorName, 1, motorData.hiredCost);
			// Gold is reloaded from storage (500 if none) and the cost subtracted for the server,
			// so 800 stored with a cost of 300 sends 500.
			GameData.goldCount = CommonUtil.GetDataInt("GoldCount", 500);
			Interface.MotorHired(GameData.goldCount - motorData.hiredCost.value, motorData.motorIndex, GameData.motorDatas[motorData.motorIndex].hiredTimes + 1, delegate(bool ondone2)
			{
				SoundManager.instance.PlayBuySuccess();
				StartBoard.instance.UpdateGarageBoard();//刷新车库界面
			});
			EventController.instance.CollectDataByType(EventContentType.AddUpCostGold, motorData.hiredCost.value);
		}
	}
}
