using UnityEngine;

/// <summary>
/// The mission counters that MissionDataCollector keeps, as UserAllInfo holds them.
/// </summary>
public class MissionCount {
	
	public int passLevelCount;
	public int dailyPassLevelCount;
	public int updateMotorCount;
	public int coinGetCount;
	public int dailyCoinGetCount;
	public int rollerCount;
	public int dailyRollerCount;
	public int spiralCount;
	public int dailySpiralCount;
	public int knockedCount;
	public int dailyKnockedCount;
	public int buyPropCount;
	public int dailyBuyPropCount;
	public int dailyFreeDiamondCount;
	public int dailyFreeGoldCount;
}
