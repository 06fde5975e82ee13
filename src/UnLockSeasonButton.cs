using UnityEngine;

/// <summary>
/// The lock button of a season page: unlocks the season with diamonds, then the page scrolls into view
/// (SeasonShowController) and the lock plays its animation (SeasonLockInfo), which ends here.
/// </summary>
public class UnLockSeasonButton : MonoBehaviour
{
	public SeasonData seasonData;
	public SeasonLockInfo lockInfo;

	void OnClick()
	{
		DiamondBuyQueue.instance.AddBuySeason(seasonData.unlockCost.value, this);
		UnLockSeason();
	}

	public void UnLockSeason()
	{
		seasonData.unlockCost.Cost(gameObject, (isSuccess) => {
			GameData.diamondCount -= seasonData.unlockCost.value;
			UI.EventController.instance.CollectDataByType(UI.EventContentType.AddUpCostDiamond, seasonData.unlockCost.value);
			Interface.UnlockSeason(seasonData.seasonIndex, GameData.diamondCount, (ondone) => {
				if (ondone)
				{
					seasonData.seasonController.ShowUnLockSeasonAnimation(seasonData.seasonIndex);
				}
			});
		});
	}

	public void StartAnimation()
	{
		lockInfo.ShowUnLockAnimation();
	}

	public void EndAnimation()
	{
		GameData.isPlayAnimation = false;
	}
}
