using UnityEngine;

/// <summary>
/// The player's whole record as the game server keeps it. The login scene sets the device values,
/// Interface.Login fills the rest from the server, and GameData's loaders copy it into their live
/// copies.
/// </summary>
public class UserAllInfo {
	
	public static UserAllInfo allInfo = new UserAllInfo();
	
	public string username;
	public string account;
	public string password;
	public string nickname;
	public int iconID;
	public string loginTime;
	
	public int channelId;
	public int versionId;
	public int cityId;
	public int provinceId;
	public int networkId;
	
	public int gold;
	public int diamond;
	public bool isMonthAvailable;
	public long lastGoldLotteryTime;
	public long lastDiamondLotteryTime;
	
	public int motorShowIndex;
	public int weaponShowIndex;
	public int seasonShowIndex;
	
	public MotorSaveData[] motorDatas;
	public WeaponSaveData[] weaponDatas;
	public PropSaveData[] propDatas;
	public SeasonSaveData[] seasonDatas;
	public MissionSaveData[] missionDatas;
	public MissionCount missionCount = new MissionCount();
	public SettingDatas settingDatas = new SettingDatas();
}
