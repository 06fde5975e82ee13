using UnityEngine;

/// <summary>
/// Saved progress of one mission: its tier, the count done and the tier's state.
/// </summary>
public class MissionSaveData {
	
	public int missionLevel;
	public int exeCount;
	public MissionState state;
}
