using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The rewards of one multiplayer mode: rewards[rank - 1] lists what that place wins.
/// </summary>
public class MultiRewardInfo {
	
	public RankReward[] rewards;
	
	public class RankReward {
		public List<MultiRewardData> rwdList;
	}
}
