/// <summary>
/// Saved progress of one daily mission card: which of the daily missions it shows, and its
/// level, count and state.
/// </summary>
public class DailyMissionSaveData {
	public int missionIndex;
	public MissionSaveData missionData;
}
