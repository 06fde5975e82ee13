using UnityEngine;

/// <summary>
/// The prop definitions (propDatas[i] is the prop of GameData.propDatas index i + 1) and the
/// effects of the props taken into the current race.
/// </summary>
public class PropSelectedInfo : MonoBehaviour {
	public static PropSelectedInfo instance;

	public PropData[] propDatas;

	[HideInInspector]
	public bool isPerformance;
	[HideInInspector]
	public float performanceValue;
	[HideInInspector]
	public bool isNitrogen;
	[HideInInspector]
	public float nitrogenValue;
	[HideInInspector]
	public bool isCoin;
	[HideInInspector]
	public float coinValue;
	[HideInInspector]
	public bool isAutoNitrogen;

	void Awake() {
		instance = this;
	}

	/// <summary>
	/// Clears the last race's effects, then takes one of each owned prop that acts from the
	/// start (Performance, AddNitrogen) into this race and uses it up.
	/// </summary>
	public void InitSeletedProps() {
		isPerformance = false;
		performanceValue = 0;
		isNitrogen = false;
		nitrogenValue = 0;
		isCoin = false;
		coinValue = 0;
		isAutoNitrogen = false;
		foreach (PropData data in propDatas) {
			if (GameData.propDatas[data.propIndex].propCount <= 0) {
				continue;
			}
			switch (data.propInfo.type) {
				case PropType.Performance:
					isPerformance = true;
					performanceValue += data.propInfo.value;
					break;
				case PropType.AddNitrogen:
					isNitrogen = true;
					nitrogenValue += data.propInfo.value;
					break;
				default:
					continue;
			}
			Interface.PropCountChange(data.propIndex, --GameData.propDatas[data.propIndex].propCount);
			TalkingDataAnalytics.ItemUse(data.propInfo.type);
		}
	}

	/// <summary>
	/// Adds count to that prop; save sends the new count to the server, which keeps it.
	/// </summary>
	public void AddPropsCount(PropType type, int count, bool save) {
		foreach (PropData data in propDatas) {
			if (data.propInfo.type == type) {
				GameData.propDatas[data.propIndex].propCount += count;
				if (save) {
					Interface.PropCountChange(data.propIndex, GameData.propDatas[data.propIndex].propCount);
				}
				return;
			}
		}
	}
}
