/// <summary>
/// One tier of a mission: what it counts, the count to reach, its reward and its state.
/// </summary>
[System.Serializable]
public class MissionInfo {
	public MissionInfoType type;
	public int totalCount;
	public MissionReward reward;
	public MissionState state;
}
