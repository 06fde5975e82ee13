using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The rewards won in a finished competition: index 0 holds the competition's actId, and index i
/// from 1 on holds the count of reward type i - 1.
/// </summary>
public class CalculatedRewardInfo {
	
	public List<int> rewardInfo;
}
