/*
 * Keeps mission progress counters as static ints. Each counter is mirrored into
 * UserAllInfo.allInfo.missionCount and saved through CommonUtil.SetDataInt under its own key.
 * LoadCollectorData has to run first: it either zeroes the daily counters, when RewardDate reports
 * the day's reward, or reloads them from storage, and it always reloads the lifetime ones. Each
 * Collect method then adds its count in memory, copies the total to the mirror and saves it, so
 * memory, mirror and storage stay equal after every call.
 */
using UnityEngine;

public class MissionDataCollector {

	/// <summary>
	/// Lifetime totals sit beside their daily counterparts. Statics start at 0, so a Collect call
	/// made before LoadCollectorData would save a total that ignores the stored value.
	/// </summary>
	public static int passLevelCount ;
	public static int dailyPassLevelCount ;
	public static int updateMotorCount ;
	public static int coinGetCount ;
	public static int dailyCoinGetCount ;
	public static int rollerCount ;
	public static int dailyRollerCount ;
	public static int spiralCount ;
	public static int dailySpiralCount ;
	public static int knockedCount ;
	public static int dailyKnockedCount ;
	public static int buyPropCount ;
	public static int dailyBuyPropCount ;
	/// <summary>
	/// These two have no lifetime counterpart; only a daily value is kept.
	/// </summary>
	public static int dailyFreeDiamondCount ;
	public static int dailyFreeGoldCount ;

	/// <summary>
	/// Each chained assignment sets the static and the mirror field to the same value in one
	/// statement.
	/// </summary>
	public static void LoadCollectorData() {
		// When isTodayReward is true, all eight daily counters restart at 0 and the zeros are
		// saved at once, so storage agrees with memory.
		if(RewardDate.sharedInstance().isTodayReward()) {
			UserAllInfo.allInfo.missionCount.dailyCoinGetCount = dailyCoinGetCount = 0;
			UserAllInfo.allInfo.missionCount.dailyRollerCount = dailyRollerCount = 0;
			UserAllInfo.allInfo.missionCount.dailySpiralCount = dailySpiralCount = 0;
			UserAllInfo.allInfo.missionCount.dailyKnockedCount = dailyKnockedCount = 0;
			UserAllInfo.allInfo.missionCount.dailyBuyPropCount = dailyBuyPropCount = 0;
			UserAllInfo.allInfo.missionCount.dailyPassLevelCount = dailyPassLevelCount = 0;
			UserAllInfo.allInfo.missionCount.dailyFreeDiamondCount = dailyFreeDiamondCount = 0;
			UserAllInfo.allInfo.missionCount.dailyFreeGoldCount = dailyFreeGoldCount = 0;
			
			CommonUtil.SetDataInt("DailyCoinGetCount", dailyCoinGetCount);
			CommonUtil.SetDataInt("DailyRollerCount", dailyRollerCount);
			CommonUtil.SetDataInt("DailySpiralCount", dailySpiralCount);
			CommonUtil.SetDataInt("DailyKnockedCount", dailyKnockedCount);
			CommonUtil.SetDataInt("DailyBuyPropCount", dailyBuyPropCount);
			CommonUtil.SetDataInt("DailyPassLevelCount", dailyPassLevelCount);
			CommonUtil.SetDataInt("DailyFreeDiamondCount", dailyFreeDiamondCount);
			CommonUtil.SetDataInt("DailyFreeGoldCount", dailyFreeGoldCount);
		} else {
			UserAllInfo.allInfo.missionCount.dailyCoinGetCount = dailyCoinGetCount = CommonUtil.GetDataInt("DailyCoinGetCount", 0);
			UserAllInfo.allInfo.missionCount.dailyRollerCount = dailyRollerCount = CommonUtil.GetDataInt("DailyRollerCount", 0);
			UserAllInfo.allInfo.missionCount.dailySpiralCount = dailySpiralCount = CommonUtil.GetDataInt("DailySpiralCount", 0);
			UserAllInfo.allInfo.missionCount.dailyKnockedCount = dailyKnockedCount = CommonUtil.GetDataInt("DailyKnockedCount", 0);
			UserAllInfo.allInfo.missionCount.dailyBuyPropCount = dailyBuyPropCount = CommonUtil.GetDataInt("DailyBuyPropCount", 0);
			UserAllInfo.allInfo.missionCount.dailyPassLevelCount = dailyPassLevelCount = CommonUtil.GetDataInt("DailyPassLevelCount", 0);
			UserAllInfo.allInfo.missionCount.dailyFreeDiamondCount = dailyFreeDiamondCount = CommonUtil.GetDataInt("DailyFreeDiamondCount", 0);
			UserAllInfo.allInfo.missionCount.dailyFreeGoldCount = dailyFreeGoldCount = CommonUtil.GetDataInt("DailyFreeGoldCount", 0);
		}

		// Lifetime counters are reloaded on both branches; the daily reset never touches them.
		UserAllInfo.allInfo.missionCount.passLevelCount = passLevelCount = CommonUtil.GetDataInt("PassLevelCount", 0);
		UserAllInfo.allInfo.missionCount.updateMotorCount = updateMotorCount = CommonUtil.GetDataInt("UpdateMotorCount", 0);
		UserAllInfo.allInfo.missionCount.coinGetCount = coinGetCount = CommonUtil.GetDataInt("CoinGetCount", 0);
		UserAllInfo.allInfo.missionCount.rollerCount = rollerCount = CommonUtil.GetDataInt("RollerCount", 0);
		UserAllInfo.allInfo.missionCount.spiralCount = spiralCount = CommonUtil.GetDataInt("SpiralCount", 0);
		UserAllInfo.allInfo.missionCount.knockedCount = knockedCount = CommonUtil.GetDataInt("KnockedCount", 0);
		UserAllInfo.allInfo.missionCount.buyPropCount = buyPropCount = CommonUtil.GetDataInt("BuyPropCount", 0);
	}

	/// <summary>
	/// Raises only the lifetime level count. The daily one goes through CollectDailyPassLevel,
	/// unlike the paired methods below.
	/// </summary>
	public static void  CollectPassLevel(int count) {
		passLevelCount += count;
		UserAllInfo.allInfo.missionCount.passLevelCount = passLevelCount;
		CommonUtil.SetDataInt("PassLevelCount", passLevelCount);
	}

	public static void  CollectDailyPassLevel(int count) {
		dailyPassLevelCount += count;
		UserAllInfo.allInfo.missionCount.dailyPassLevelCount = dailyPassLevelCount;
		CommonUtil.SetDataInt("DailyPassLevelCount", dailyPassLevelCount);
	}

	/// <summary>
	/// Motor upgrades have only a lifetime counter.
	/// </summary>
	public static void  CollectUpdateMotor(int count) {
		updateMotorCount += count;
		UserAllInfo.allInfo.missionCount.updateMotorCount = updateMotorCount;
		CommonUtil.SetDataInt("UpdateMotorCount", updateMotorCount);
	}

	/// <summary>
	/// Adds the same count to both the lifetime and the daily counter. For example, with
	/// coinGetCount 100 and dailyCoinGetCount 20, CollectCoinGet(5) saves 105 and 25. A negative
	/// count is added as it is and lowers both.
	/// </summary>
	public static void  CollectCoinGet(int count) {
		coinGetCount += count;
		UserAllInfo.allInfo.missionCount.coinGetCount = coinGetCount;
		CommonUtil.SetDataInt("CoinGetCount", coinGetCount);
		
		dailyCoinGetCount += count;
		UserAllInfo.allInfo.missionCount.dailyCoinGetCount = dailyCoinGetCount;
		CommonUtil.SetDataInt("DailyCoinGetCount", dailyCoinGetCount);
	}

	/// <summary>
	/// Uses the same two-counter pattern as CollectCoinGet, as do CollectSpiral, CollectKnocked and
	/// CollectBuyProp.
	/// </summary>
	public static void  CollectRoller(int count) {
		rollerCount += count;
		UserAllInfo.allInfo.missionCount.rollerCount = rollerCount;
		CommonUtil.SetDataInt("RollerCount", rollerCount);

		dailyRollerCount += count;
		UserAllInfo.allInfo.missionCount.dailyRollerCount = dailyRollerCount;
		CommonUtil.SetDataInt("DailyRollerCount", dailyRollerCount);
	}

	public static void  CollectSpiral(int count) {
		spiralCount += count;
		UserAllInfo.allInfo.missionCount.spiralCount = spiralCount;
		CommonUtil.SetDataInt("SpiralCount", spiralCount);

		dailySpiralCount += count;
		UserAllInfo.allInfo.missionCount.dailySpiralCount = dailySpiralCount;
		CommonUtil.SetDataInt("DailySpiralCount", dailySpiralCount);
	}

	public static void  CollectKnocked(int count) {
		knockedCount += count;
		UserAllInfo.allInfo.missionCount.knockedCount = knockedCount;
		CommonUtil.SetDataInt("KnockedCount", knockedCount);

		dailyKnockedCount += count;
		UserAllInfo.allInfo.missionCount.dailyKnockedCount = dailyKnockedCount;
		CommonUtil.SetDataInt("DailyKnockedCount", dailyKnockedCount);
	}

	public static void  CollectBuyProp(int count) {
		buyPropCount += count;
		UserAllInfo.allInfo.missionCount.buyPropCount = buyPropCount;
		CommonUtil.SetDataInt("BuyPropCount", buyPropCount);
		
		dailyBuyPropCount += count;
		UserAllInfo.allInfo.missionCount.dailyBuyPropCount = dailyBuyPropCount;
		CommonUtil.SetDataInt("DailyBuyPropCount", dailyBuyPropCount);
	}

	/// <summary>
	/// Daily only: the reset branch of LoadCollectorData sets it back to 0.
	/// </summary>
	public static void  CollectFreeDiamond(int count) {
		dailyFreeDiamondCount += count;
		UserAllInfo.allInfo.missionCount.dailyFreeDiamondCount = dailyFreeDiamondCount;
		CommonUtil.SetDataInt("DailyFreeDiamondCount", dailyFreeDiamondCount);
	}

	public static void  CollectFreeGold(int count) {
		dailyFreeGoldCount += count;
		UserAllInfo.allInfo.missionCount.dailyFreeGoldCount = dailyFreeGoldCount;
		CommonUtil.SetDataInt("DailyFreeGoldCount", dailyFreeGoldCount);
	}
}
