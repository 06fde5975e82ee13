using UnityEngine;

/// <summary>
/// The guide and purchase flags of the player's record; GameData.LoadSetData copies them.
/// </summary>
public class SettingDatas {
	
	public bool isFirstIntoGame;
	public bool isNeedMenuGuide;
	public bool isNeedUpdateGuide;
	public bool hasGetGuideReward;
	public bool hasRechargeDiamond;
	public bool hasBuyFirstSpree;
	public bool isUpdateTipsee;
}
