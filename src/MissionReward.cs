/// <summary>
/// The reward of one mission tier.
/// </summary>
[System.Serializable]
public class MissionReward {
	public MissionRewardType type;
	public int rewardCount;
}
