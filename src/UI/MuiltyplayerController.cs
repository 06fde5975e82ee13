/*
 * Runs multiplayer races. The start methods set the level type on the board's LevelData and open
 * the garage. EndGame ranks all racers into GameData.MuityplayerInfos and grants and shows the
 * rewards for the player's rank. GetCurrentPlayerCount produces the online count from a base
 * number scaled by hour-of-day tables.
 */
using UnityEngine;
using System.Collections.Generic;

namespace UI {
	public class MuiltyplayerController : MonoBehaviour
	{
		public static MuiltyplayerController instance;
		public int CurrentPlayerCount;
		public MultiRewardInfo[] RewardInfo;
		public MultiplayRewardItem[] rewardItems;
		
		/// <summary>
		/// Hourly multipliers, 25 per table, so Hour + 1 stays in range at 23:00.
		/// </summary>
		float[] workingDays = new float[]{0.15f, 0.12f, 0.08f, 0.05f, 0.02f, 0.035f, 0.05f, 0.09f, 
			0.15f, 0.2f, 0.28f, 0.34f, 0.36f, 0.35f, 0.28f, 0.22f, 0.18f, 0.2f, 0.23f, 0.28f, 0.35f, 
			0.29f, 0.25f, 0.2f, 0.15f};
		float[] weekend = new float[]{0.17f, 0.15f, 0.1f, 0.05f, 0.03f, 0.035f, 0.06f, 0.09f, 0.16f, 
			0.24f, 0.28f, 0.35f, 0.38f, 0.36f, 0.32f, 0.28f, 0.26f, 0.24f, 0.26f, 0.3f, 0.35f, 
			0.29f, 0.25f, 0.2f, 0.15f};
	
		/// <summary>
		/// Creates two reward sets: GetRewardList reads index 0 for classic races and 1 for
		/// knockout races.
		/// </summary>
		private void Awake()
		{
			RewardInfo = new MultiRewardInfo[2];
			for (int i = 0; i < RewardInfo.Length; i++) 
			{
				RewardInfo[i] = new MultiRewardInfo();
			}
			
			instance = this;
		}
		
		/// <summary>
		/// rank is 1-based, so rank 1 reads rewards[0]. Any other level type returns null.
		/// </summary>
		public List<MultiRewardData> GetRewardList(LevelType type, int rank)
		{
			switch(type) {
				case LevelType.MultiplayerClassic:
					return RewardInfo[0].rewards[rank-1].rwdList;
				case LevelType.MultiplayerKnockout:
					return RewardInfo[1].rewards[rank-1].rwdList;
			}
			return null; 
		}
	
		/// <summary>
		/// The race's end: each racer's place (by the distance run among those still in the race, then the knocked-out
		/// ones, the last knocked out first), time and finish go to GameData.MuityplayerInfos, and the player's place
		/// reward is granted, kept on the server and shown.
		/// </summary>
		public void EndGame()
		{
			List<RacingGameKit.Racer_Register> racers = new List<RacingGameKit.Racer_Register>(FindObjectsOfType<RacingGameKit.Racer_Register>());
			racers.Sort((a, b) => b.RacerDistance.CompareTo(a.RacerDistance));
			List<MotorInput> knocked = EliminateRank.Instance().racers;
			for (int i = knocked.Count - 1; i >= 0; i--)
			{
				racers.Add(knocked[i].GetComponent<RacingGameKit.Racer_Register>());
			}
			for (int i = 0; i < racers.Count; i++)
			{
				// RacerIndex selects the info entry to fill; entry 0 is the one whose rank picks
				// the rewards below.
				MuityplayerInfo info = GameData.MuityplayerInfos[racers[i].RacerIndex];
				info.Rank = i + 1;
				info.Time = racers[i].RacerTime;
				// A racer counts as finished only with a positive time.
				info.IsFinish = racers[i].RacerTime > 0;
			}
			List<MultiRewardData> rewards = GetRewardList(GameData.selectedLevel.levelType, GameData.MuityplayerInfos[0].Rank);
			for (int i = 0; i < rewardItems.Length; i++)
			{
				// Rows beyond the reward count are hidden. EndBoard calls EndGame only for the two
				// multiplayer types, for which the list is not null.
				rewardItems[i].gameObject.SetActive(i < rewards.Count);
				if (i < rewards.Count)
				{
					// Each reward is granted locally before its row is filled.
					CommonUtil.setLocalRewardByType(rewards[i].type, rewards[i].count);
					rewardItems[i].Name.text = CommonUtil.getRewardByType(rewards[i].type, rewards[i].count);
					rewardItems[i].Icon.spriteName = CommonUtil.getRewardSpriteName(rewards[i].type, rewards[i].count);
					rewardItems[i].Count.text = rewards[i].count.ToString();
				}
			}
			Interface.RecordChange();
		}

		public void StartClassicGame()
		{
			// Both start methods retype the board's shared LevelData and make it the selected
			// level before opening the garage.
			UI.MuiltyplayerBoard.instance.levelData.levelType = LevelType.MultiplayerClassic;
			GameData.selectedLevel = UI.MuiltyplayerBoard.instance.levelData;
			MenuRootController.instance.ShowMenu( MenuType.GARAGE );
		}
		
		public void StartKnockoutGame()
		{
			UI.MuiltyplayerBoard.instance.levelData.levelType = LevelType.MultiplayerKnockout;
			GameData.selectedLevel = UI.MuiltyplayerBoard.instance.levelData;
			MenuRootController.instance.ShowMenu( MenuType.GARAGE );
		}
		
		public int GetCurrentPlayerCount ()
		{
			// Interpolates between this hour's and the next hour's multiplier by minutes. For
			// example, base 1000 on a weekday at 10:30 gives 30/60 × (0.34 − 0.28) + 0.28 = 0.31,
			// so 310.
			int playerCount = System.DateTime.Now.DayOfWeek == System.DayOfWeek.Saturday || System.DateTime.Now.DayOfWeek == System.DayOfWeek.Sunday ? (int)(CurrentPlayerCount * (System.DateTime.Now.Minute / 60f * (weekend[System.DateTime.Now.Hour + 1] - weekend[System.DateTime.Now.Hour]) + weekend[System.DateTime.Now.Hour])) : (int)(CurrentPlayerCount * (System.DateTime.Now.Minute / 60f * (workingDays[System.DateTime.Now.Hour + 1] - workingDays[System.DateTime.Now.Hour]) + workingDays[System.DateTime.Now.Hour]));
			// The float overload of Random.Range returns a value from the count up to 20% above
			// it; 310 gives 310 to 372.
			return (int)Random.Range(playerCount, 1.2f * playerCount);
		}
	}
}
