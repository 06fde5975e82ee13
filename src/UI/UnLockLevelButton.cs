using UnityEngine;

namespace UI
{
	/// <summary>
	/// The unlock button of the level info board: unlocks the selected level with diamonds, then the board plays the
	/// unlock animation, which ends here.
	/// </summary>
	public class UnLockLevelButton : MonoBehaviour
	{
		public LevelInfo levelInfo;

		public void OnClick()
		{
			LevelData level = GameData.selectedLevel;
			DiamondBuyQueue.instance.AddBuyLevel(level.unLockCost.value, this);
			level.unLockCost.Cost(gameObject, (isSuccess) => {
				GameData.diamondCount -= level.unLockCost.value;
				EventController.instance.CollectDataByType(EventContentType.AddUpCostDiamond, level.unLockCost.value);
				Interface.UnlockCheckpoint(level.seasonIndex, level.levelIndex, GameData.diamondCount, (ondone) => {
					if (ondone)
					{
						level.Update();
						GameData.isPlayAnimation = true;
						levelInfo.ShowUnLockAnimation();
					}
				});
			});
		}

		public void EndAnimation()
		{
			GameData.isPlayAnimation = false;
		}
	}
}
