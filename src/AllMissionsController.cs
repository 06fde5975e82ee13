using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The achievement missions and today's daily missions, for the mission button's badge.
/// </summary>
public class AllMissionsController : MonoBehaviour {
	public MissionData[] missions;
	public DailyMissions dailyMissions;

	private List<MissionData> allMissions = new List<MissionData>();

	public void UpdateAllMissions() {
		allMissions.Clear();
		foreach (MissionData mission in missions) {
			mission.UpdateMission();
			allMissions.Add(mission);
		}
		for (int i = 0; i < GameData.dailyMissionCount; i++) {
			allMissions.Add(dailyMissions.GetMissionData(i));
		}
	}

	/// <summary>
	/// Missions whose current tier can be claimed.
	/// </summary>
	public int DoneCount() {
		int count = 0;
		foreach (MissionData mission in allMissions) {
			if (mission.missinInfo[mission.missionLevel].state == MissionState.Done) {
				count++;
			}
		}
		return count;
	}
}
