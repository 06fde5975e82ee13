using UnityEngine;

/// <summary>
/// The daily missions (GameData.allDailyMissionCount of them); each day three are drawn into
/// GameData.dailyMissionDatas.
/// </summary>
public class DailyMissions : MonoBehaviour {
	public MissionData[] missions;

	/// <summary>
	/// The daily mission shown on card index, brought in step with that card's save record.
	/// </summary>
	public MissionData GetMissionData(int index) {
		MissionData mission = missions[GameData.dailyMissionDatas[index].missionIndex];
		mission.missionIndex = index;
		mission.UpdateMission();
		return mission;
	}
}
