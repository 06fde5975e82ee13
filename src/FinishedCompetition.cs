using UnityEngine;

/// <summary>
/// A competition that has ended and in which the player placed, with the rewards the server
/// calculated for that place.
/// </summary>
public class FinishedCompetition {
	
	public int actId;
	public string actName;
	public int actMap;
	public bool isGetReward;
	public CalculatedRewardInfo calculatedRewardInfo;
}
