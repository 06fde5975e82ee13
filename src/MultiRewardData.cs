using UnityEngine;

/// <summary>
/// One reward of a multiplayer place, in CommonUtil's reward numbering (type 0 gold, 1 diamonds,
/// ...).
/// </summary>
public class MultiRewardData {
	
	public int type;
	public int count;
}
