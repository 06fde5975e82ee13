using UnityEngine;

/// <summary>
/// Buys the shown motor for its diamond price. The purchase is queued first so that the confirm
/// flow can repeat it after the player has bought the missing diamonds.
/// </summary>
public class BuyMotorButton : MonoBehaviour {

	private MotorData motorData;

	public void BuyMotor() {
		motorData = MotorShowController.instance.SelectedMotor();
		DiamondBuyQueue.instance.AddBuyMotor(motorData.buyCost.value, this);
		motorData.buyCost.Cost(gameObject, (isSuccess) => {
			GameData.diamondCount -= motorData.buyCost.value;
			Interface.DiamondChange(GameData.diamondCount, false, (ondone) => {
				if (ondone) {
					// Reward type 11 unlocks the motor, as a lottery motor is unlocked.
					CommonUtil.setLocalRewardByType(11, motorData.motorIndex);
					Interface.RecordChange();
					SoundManager.instance.PlayBuySuccess();
					UI.StartBoard.instance.UpdateGarageBoard();
				}
			});
		});
	}
}
