using UnityEngine;

/// <summary>
/// Buys one prop (the missile by default) with diamonds once DiamondBuyQueue's confirm dialog
/// was accepted.
/// </summary>
public class PropShowController : MonoBehaviour {
	public int propIndex = 6;

	public void BuyProp() {
		PropData data = PropSelectedInfo.instance.propDatas[propIndex - 1];
		TalkingDataAnalytics.ItemPurchase(data.propInfo.type, 1, data.buyCost);
		Interface.DiamondBuyProp(propIndex, ++GameData.propDatas[propIndex].propCount, GameData.diamondCount -= data.buyCost.value, (bool ondone) => {
			DialogRootController.instance.ShowDialog(DialogType.BuySuccess);
		});
	}
}
