using UnityEngine;

/// <summary>
/// Trades diamonds for gold: payCost diamonds give payCost × DiamondToGold gold plus the
/// handselCost bonus gold. The trade is queued first so that the confirm flow can repeat it after
/// the player has bought the missing diamonds.
/// </summary>
public class BuyGoldButton : MonoBehaviour {

	public CostInfo payCost;

	public CostInfo handselCost;

	public void BuyGold() {
		DiamondBuyQueue.instance.AddBuyGold(payCost.value, this);
		payCost.Cost(gameObject, (isSuccess) => {
			GameData.diamondCount -= payCost.value;
			Interface.DiamondChange(GameData.diamondCount, false, (ondone) => {
				if (ondone) {
					GameData.goldCount = CommonUtil.GetDataInt("GoldCount", 500);
					Interface.GoldChange(GameData.goldCount + payCost.value * CostInfo.DiamondToGold + handselCost.value, false, (ondone2) => {
						SoundManager.instance.PlayBuySuccess();
					});
				}
			});
		});
	}
}
