using UnityEngine;

/// <summary>
/// One mission and its tiers. missionIndex indexes its save record: GameData.missionDatas for an
/// Add_Up mission, GameData.dailyMissionDatas for a daily one (DailyMissions.GetMissionData sets
/// it to the card's slot). The level is read from and written to that record, and the count is
/// the MissionDataCollector counter of the current tier's type.
/// </summary>
public class MissionData : MonoBehaviour {
	public string missionName;
	public MissionType type;
	public int missionIndex;
	public MissionInfo[] missinInfo;

	public MissionSaveData SaveData {
		get {
			return type == MissionType.Add_Up ? GameData.missionDatas[missionIndex] : GameData.dailyMissionDatas[missionIndex].missionData;
		}
	}

	public int missionLevel {
		get { return SaveData.missionLevel; }
		set { SaveData.missionLevel = value; }
	}

	/// <summary>
	/// Daily missions count with the daily counters; UpdateMotor has only the lifetime one.
	/// </summary>
	public int exeCount {
		get {
			bool daily = type == MissionType.Daily;
			switch (missinInfo[missionLevel].type) {
				case MissionInfoType.PassLevel:
					return daily ? MissionDataCollector.dailyPassLevelCount : MissionDataCollector.passLevelCount;
				case MissionInfoType.GetCoin:
					return daily ? MissionDataCollector.dailyCoinGetCount : MissionDataCollector.coinGetCount;
				case MissionInfoType.Roller:
					return daily ? MissionDataCollector.dailyRollerCount : MissionDataCollector.rollerCount;
				case MissionInfoType.Spiral:
					return daily ? MissionDataCollector.dailySpiralCount : MissionDataCollector.spiralCount;
				case MissionInfoType.Knocked:
					return daily ? MissionDataCollector.dailyKnockedCount : MissionDataCollector.knockedCount;
				case MissionInfoType.BuyProp:
					return daily ? MissionDataCollector.dailyBuyPropCount : MissionDataCollector.buyPropCount;
				default:
					return MissionDataCollector.updateMotorCount;
			}
		}
	}

	/// <summary>
	/// The current tier takes the saved state, and counts as Done once its count is reached
	/// unless it was already received.
	/// </summary>
	public void UpdateMission() {
		MissionInfo info = missinInfo[missionLevel];
		info.state = SaveData.state;
		if (info.state == MissionState.Undone && exeCount >= info.totalCount) {
			info.state = MissionState.Done;
		}
	}
}
