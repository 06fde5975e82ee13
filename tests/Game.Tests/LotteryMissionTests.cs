/*
 * Clicks through the lottery and mission menus and checks GameData, the user record in
 * UserAllInfo.allInfo and the saved keys together. Every test starts a new player, so expected
 * balances are built from a start of 500 gold and 20 diamonds. Lottery() returns the controller
 * holding the last draw's awards, so assertions follow whatever a random draw gave rather than
 * fixed values. Restarts on the same saved data show that picked daily missions, counters and
 * claimed states last, and that a changed saved weekday counts as a new day.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Lottery and missions, through the menus the data file builds.
/// </summary>
public class LotteryMissionTests
{
	const string L = "UIRoot/Menus/LOTTERY/";
	const string M = "UIRoot/Menus/MISSION/";
	/// <summary>
	/// The red dot on the main menu's lottery button; each test reads it after returning to the
	/// main menu.
	/// </summary>
	const string RedPoint = "UIRoot/Menus/MAIN/LotteryButton/RedPoint";

	/// <summary>
	/// The controller's lotteryAwardDatas lists the last draw's awards: one for a single draw and
	/// ten for a ten draw.
	/// </summary>
	static UI.LotteryController Lottery()
	{
		return Play.Get<UI.LotteryController>(L + "LotteryController");
	}

	[Fact]
	public void LotteryButtonRedDotFollowsBothDrawTimesAndLocksWhenClosed()
	{
		Play.Start();
		// A new player can make both draws, so the dot shows. It stays after the gold draw alone
		// and hides only once the diamond draw is made too.
		Assert.True(Play.Shown(RedPoint));
		Play.Line("click UIRoot/Menus/MAIN/LotteryButton");
		Assert.True(Play.Shown(L + "DiamondOnce"));
		Play.Line("click " + L + "GoldOnce");
		Play.Line("click UIRoot/TopBoard/goBackButton");
		Assert.True(Play.Shown(RedPoint));
		Play.Line("click UIRoot/Menus/MAIN/LotteryButton");
		Play.Line("click " + L + "DiamondOnce");
		Play.Line("click UIRoot/TopBoard/goBackButton");
		Assert.False(Play.Shown(RedPoint));
		// Moving the last gold draw 25 hours back makes that draw due again. The dot returns once
		// the lottery menu is opened and left.
		UserAllInfo.allInfo.lastGoldLotteryTime = UI.UIInfo.ConvertDateTimeLong(DateTime.Now.AddHours(-25));
		Play.Line("click UIRoot/Menus/MAIN/LotteryButton");
		Play.Line("click UIRoot/TopBoard/goBackButton");
		Assert.True(Play.Shown(RedPoint));

		// With the lottery switched off, the button opens the FunctionLock dialog and the lottery
		// menu stays hidden.
		UI.FunctionSwitchController.instance.IsLotteryOpened = false;
		Play.Line("click UIRoot/Menus/MAIN/LotteryButton");
		Assert.True(Play.Shown("UIRoot/Dialogs/FunctionLock"));
		Assert.False(Play.Shown("UIRoot/Menus/LOTTERY"));
	}

	[Fact]
	public void DrawPaysAndGrantsTheDrawnAward()
	{
		Play.Start();
		Play.Line("click UIRoot/Menus/MAIN/LotteryButton");
		Play.Line("click " + L + "DiamondOnce");
		// Assert.Single checks that a single draw gave exactly one award and returns it for the
		// expectations below.
		UI.LotteryAwardData award = Assert.Single(Lottery().lotteryAwardDatas);
		Assert.Equal(LotteryType.DiamondLottery, UI.LotteryAwardShowController.currentLotteryType);
		Assert.Equal(CommonUtil.getRewardByType((int)award.type, award.count), Play.Get<UILabel>(L + "AwardShow/awardLabel").text);
		// A single diamond draw costs 10 of the 20 starting diamonds, and the award adds to a
		// balance only when it is of that type. Example: a Gold award of 300 leaves 10 diamonds
		// and 800 gold, each checked in memory, in the user record and under its saved key.
		int diamond = 20 - 10 + (award.type == LotteryAwardType.Diamond ? award.count : 0);
		int gold = 500 + (award.type == LotteryAwardType.Gold ? award.count : 0);
		Assert.Equal(new[] { diamond, diamond, diamond }, new[] { GameData.diamondCount, UserAllInfo.allInfo.diamond, CommonUtil.GetDataInt("DiamondCount", 0) });
		Assert.Equal(new[] { gold, gold }, new[] { UserAllInfo.allInfo.gold, CommonUtil.GetDataInt("GoldCount", 0) });
		// Performance awards land in prop slot 5 and RevivalSprint in slot 4. Any other type gives
		// -1, which matches no slot, so every prop count is then expected to be 0.
		int prop = award.type == LotteryAwardType.Performance ? 5 : award.type == LotteryAwardType.RevivalSprint ? 4 : -1;
		Assert.Equal(UserAllInfo.allInfo.propDatas.Select((p, i) => i == prop ? 1 : 0), UserAllInfo.allInfo.propDatas.Select(p => p.propCount));
	}

	[Fact]
	public void DrawStopsOffline()
	{
		Play.Start();
		Play.Line("click UIRoot/Menus/MAIN/LotteryButton");
		// Offline, the draw stops at NoConnection: the saved 500 gold and 20 diamonds stay, and no
		// diamond draw time is recorded.
		ChannelSdk.NetworkConnected = false;
		Play.Line("click " + L + "DiamondOnce");
		Assert.True(Play.Shown("UIRoot/Dialogs/NoConnection"));
		Assert.Equal(new[] { 500, 20 }, new[] { CommonUtil.GetDataInt("GoldCount", 0), CommonUtil.GetDataInt("DiamondCount", 0) });
		Assert.Equal(0L, UserAllInfo.allInfo.lastDiamondLotteryTime);
		Play.Line("click UIRoot/Dialogs/NoConnection/OKButton");
		Assert.False(Play.Shown("UIRoot/Dialogs/NoConnection"));
	}

	[Fact]
	public void TenDrawsGiveAtMostOneMotorNeverAnOwnedOne()
	{
		Play.Start();
		// Enough diamonds for thirty ten draws at 90 each, 2700 in all.
		Interface.DiamondChange(100000);
		Play.Line("click UIRoot/Menus/MAIN/LotteryButton");
		int motors = 0;
		for (int n = 0; n < 30; n++)
		{
			// Lock states are copied before each draw, so a drawn motor can be shown to have been
			// locked beforehand.
			bool[] locked = GameData.motorDatas.Select(m => m.isLock).ToArray();
			int diamond = GameData.diamondCount;
			Play.Line("click " + L + "DiamondTen");
			var drawn = Lottery().lotteryAwardDatas;
			Assert.Equal(10, drawn.Count);
			// For motor awards, award.count is the motor index, as the checks below use it.
			var motor = drawn.Where(a => a.type == LotteryAwardType.Motor).ToList();
			Assert.True(motor.Count <= 1);
			foreach (var award in motor)
			{
				Assert.True(locked[award.count], "owned motor drawn: " + award.count);
				// Motor 14 may be drawn only if motor 13 was already unlocked.
				Assert.True(award.count != 14 || !locked[13]);
				Assert.False(GameData.motorDatas[award.count].isLock || UserAllInfo.allInfo.motorDatas[award.count].isLock);
				motors++;
			}
			// Each ten draw costs 90 diamonds and adds back any diamond awards in it.
			Assert.Equal(diamond - 90 + drawn.Where(a => a.type == LotteryAwardType.Diamond).Sum(a => a.count), UserAllInfo.allInfo.diamond);
		}
		// Over 30 ten draws at least one motor must appear, so the motor checks above actually
		// ran.
		Assert.True(motors > 0);
		// With every motor unlocked, the next ten draw must contain no motor award.
		foreach (MotorSaveData data in GameData.motorDatas)
		{
			data.isLock = false;
		}
		Play.Line("click " + L + "DiamondTen");
		Assert.Equal(10, Lottery().lotteryAwardDatas.Count(a => a.type != LotteryAwardType.Motor));
	}

	[Fact]
	public void TurnTableStopsOnTheDrawnSlot()
	{
		Play.Start();
		Play.Line("click UIRoot/Menus/MAIN/LotteryButton");
		TurnTableTest table = Play.Get<TurnTableTest>(L + "TurnTable");
		Play.Line("click " + L + "TurnTable/randomBt");
		// While the table turns, its button is hidden, so a second click is answered "not shown".
		Assert.Contains("not shown", GameHost.Run("click " + L + "TurnTable/randomBt"));
		// 500 frames let the spin end: exactly one slot is lit and the button is enabled again.
		Play.Frames(500);
		Assert.Single(table.spriteList, s => s.activeSelf);
		Assert.True(Play.Get<UIButton>(L + "TurnTable/randomBt").isEnabled);
		// Starting the coroutine with slot 7 checks that the table stops on the slot it is given,
		// out of the 8.
		table.StartCoroutine(table.StartTurnTable(7));
		Play.Frames(500);
		Assert.Equal(new[] { 7 }, Enumerable.Range(0, 8).Where(i => table.spriteList[i].activeSelf));
	}

	[Fact]
	public void DailyMissionsAndCountersKeepTheDayAndResetOnANewDay()
	{
		Play.Start();
		int[] picked = GameData.dailyMissionDatas.Select(d => d.missionIndex).ToArray();
		// Three distinct daily missions are picked, each with an index from 0 to 5.
		Assert.Equal(3, picked.Distinct().Count(i => i >= 0 && i < 6));
		MissionDataCollector.CollectKnocked(2);
		// A restart on the same day keeps the picked missions and the daily knocked count of 2.
		Play.Restart();
		Assert.Equal(picked, GameData.dailyMissionDatas.Select(d => d.missionIndex));
		Assert.Equal(2, MissionDataCollector.dailyKnockedCount);

		// Saves tomorrow's weekday as the login day, so the next start sees a new day. On a
		// Saturday (6), for example, it stores (6 + 1) % 7 = 0.
		CommonUtil.SetDataInt(GameData.LOGIN_DAY_OF_WEEK, ((int)DateTime.Now.DayOfWeek + 1) % 7);
		Play.Restart();
		// The daily count resets to 0 in memory and under its saved key, while the all-time
		// knocked count keeps its 2.
		Assert.Equal(new[] { 0, 0, 2 }, new[] { MissionDataCollector.dailyKnockedCount, CommonUtil.GetDataInt("DailyKnockedCount", -1), UserAllInfo.allInfo.missionCount.knockedCount });
		Assert.Equal(3, GameData.dailyMissionDatas.Select(d => d.missionIndex).Distinct().Count());
	}

	[Fact]
	public void DoneMissionShowsBadgeAndClaimMovesToNextTier()
	{
		Play.Start();
		// Five upgrades complete mission C1's first tier. The restart lets the main menu badge
		// count it as 1.
		MissionDataCollector.CollectUpdateMotor(5);
		Play.Restart();
		Assert.Equal("1", Play.Get<UILabel>("UIRoot/Menus/MAIN/MissionButton/tipTag/countLabel").text);
		Play.Line("click UIRoot/Menus/MAIN/MissionButton");
		Assert.False(Play.Shown(M + "C1/progressSlider/progressLabel"));
		Assert.Equal("领取", Play.Get<UILabel>(M + "C1/Get/L").text);
		// Claiming pays 500 gold (500 to 1000) and raises the mission level to 1. The card then
		// shows the next tier's progress as 5/20 and hides the claim button.
		Play.Line("click " + M + "C1/Get");
		Assert.Equal(new[] { 1000, 1000 }, new[] { UserAllInfo.allInfo.gold, CommonUtil.GetDataInt("GoldCount", 0) });
		Assert.Equal(1, UserAllInfo.allInfo.missionDatas[1].missionLevel);
		Assert.Equal("5/20", Play.Get<UILabel>(M + "C1/progressSlider/progressLabel").text);
		Assert.False(Play.Shown(M + "C1/Get"));
		Play.Line("click UIRoot/TopBoard/goBackButton");
		Assert.False(Play.Shown("UIRoot/Menus/MAIN/MissionButton/tipTag/countLabel"));
	}

	[Fact]
	public void LastTierAndDailyClaimsStayReceived()
	{
		Play.Start();
		// Fifty upgrades cover every tier of C1. The other collectors feed every daily mission
		// type, so D0 is done whichever missions were picked.
		MissionDataCollector.CollectUpdateMotor(50);
		MissionDataCollector.CollectDailyPassLevel(3);
		MissionDataCollector.CollectCoinGet(2000);
		MissionDataCollector.CollectRoller(5);
		MissionDataCollector.CollectSpiral(5);
		MissionDataCollector.CollectKnocked(5);
		MissionDataCollector.CollectBuyProp(3);
		Play.Line("click UIRoot/Menus/MAIN/MissionButton");
		// Three claims take C1 through its tiers to Received. The rewards leave 2 of prop 3 and
		// take diamonds from 20 to 30.
		for (int tier = 0; tier < 3; tier++)
		{
			Play.Line("click " + M + "C1/Get");
		}
		Assert.Equal(2, UserAllInfo.allInfo.propDatas[3].propCount);
		Assert.Equal(30, UserAllInfo.allInfo.diamond);
		Assert.Equal(MissionState.Received, UserAllInfo.allInfo.missionDatas[1].state);
		Play.Line("click " + M + "D0/Get");
		// A claimed daily mission saves state 2 under its key.
		Assert.Equal(2, CommonUtil.GetDataInt("DailyMission0State", 0));

		Play.Restart();
		Play.Line("click UIRoot/Menus/MAIN/MissionButton");
		// After a restart both cards still show the claimed label and disabled buttons.
		foreach (string card in new[] { "C1", "D0" })
		{
			Assert.Equal("已领取", Play.Get<UILabel>(M + card + "/Get/L").text);
			Assert.False(Play.Get<UIButton>(M + card + "/Get").isEnabled);
		}
	}
}
