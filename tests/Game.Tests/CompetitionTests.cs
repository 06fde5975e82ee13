/*
 * Tests the competition menus and the multiplayer entry. They seed the game server's results
 * through Play.Server, drive the menus by path, and read labels, sprites and row components.
 * Edition turns the current week into the key that results are stored under. Race fills that
 * week's results with two rival times, opens the first competition and waits for the
 * end-of-competition menu. RaceOffline and the network flag on ChannelSdk let the tests check what
 * is kept and sent later when the connection drops. Each test that turns the flag off turns it
 * back on before it needs the server again.
 */
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using UI;
using UnityEngine;
using Xunit;

/// <summary>
/// Competitions (details, rewards, ranking list, claiming, the prize contact form) and multiplayer.
/// </summary>
public class CompetitionTests
{
	/// <summary>
	/// The paths end in "/" so that child names can be appended directly.
	/// </summary>
	const string Main = "UIRoot/Menus/MAIN/";
	const string Details = "UIRoot/Menus/COMPETITIONDETAILS/";
	/// <summary>
	/// Form addresses the children of the contact form's OK button; to click the button itself, the
	/// tests strip the trailing slash.
	/// </summary>
	const string Form = "UIRoot/Dialogs/GetReward/OKButton/";
	const string End = "UIRoot/Menus/END_COMP/", Points = "UIRoot/MotorShowController/MotorIndexPoints/";

	// The first competition's edition weeksAgo before this week.
	static string Edition(int weeksAgo)
	{
		// The cast applies to TotalDays, so whole days since the base date are integer-divided by
		// 7 into a week count. For example, 7007 days give 1001, so this week's key is "11001" and
		// weeksAgo 1 gives "11000".
		return (10000 + (int)(DateTime.Now - new DateTime(2001, 1, 1)).TotalDays / 7 - weeksAgo).ToString();
	}

	/// <summary>
	/// With other players' times of 30 and 40 s, the player opens the first competition, clicks the start (or the
	/// buttons) and races to the result.
	/// </summary>
	static void Race(params string[] buttons)
	{
		// Overwrites this week's results with two rivals who have empty usernames, motors 3 and 5,
		// and times of 30 and 40 s, so the player's rank depends only on where their own time
		// falls.
		Play.Server(db => db["results"][Edition(0)] = JArray.FromObject(new[] {
			new { username = "", nickName = "甲", motorId = 3, recordTime = 30f },
			new { username = "", nickName = "乙", motorId = 5, recordTime = 40f } }));
		Play.Line("click " + Main + "CompetitionButton");
		// When no buttons are passed, DefaultIfEmpty makes the loop click just the start button.
		foreach (string button in buttons.DefaultIfEmpty(Details + "StartButton"))
		{
			Play.Line("click " + button);
		}
		Play.Frames(1500, () => MenuRootController.instance.currentType() == MenuType.END_COMP);
	}

	static string Text(string path)
	{
		return Play.Get<UILabel>(path).text;
	}

	static float[] Alphas()
	{
		// Takes each reward row's first background alpha, scales it to 0–255 and rounds it, so
		// comparisons are exact. For example, 50/255 ≈ 0.196 becomes 50 again, which is 0x32.
		return Play.Find(Details + "CompetitionDetailLeftPartController").GetComponentsInChildren<RewardItemPrefab>()
			.Select(row => (float)Math.Round(row.background[0].color.a * 255)).ToArray();
	}

	[Fact]
	public void TheDetailsShowTheCompetitionItsRewardRowsAndTheTopGroups()
	{
		Play.Start();
		Play.Line("click " + Main + "CompetitionButton");

		Assert.Equal(MenuType.COMPETITIONDETAILS, MenuRootController.instance.currentType());
		Assert.Equal("周末经典赛", Text(Details + "CompetitionDitailsController/labName"));
		Assert.Equal("Map_1", Play.Get<UISprite>(Details + "CompetitionDitailsController/sprMapIcon").spriteName);
		Assert.StartsWith("比赛剩余 ", Text(Details + "CompetitionDetailLeftPartController/leftTime"));
		Assert.Equal("未排名", Text(Details + "CompetitionDetailLeftPartController/myRank"));
		Assert.Equal(new[] { "金币 500", "钻石 10", "导弹 2 个", "钻石 50", "金币 3000", "抵御伤害 3 个" },
			Play.Find(Details + "CompetitionDetailLeftPartController").GetComponentsInChildren<RewardItemPrefab>().Select(row => row.reward.text));
		// Before any race, all six rows share the same alpha.
		Assert.Equal(new float[] { 0x32, 0x32, 0x32, 0x32, 0x32, 0x32 }, Alphas());

		// finishGrid's labels repeat the first three reward rows, and fatherGrid groups the last
		// three under Top 1, Top 3 and Top 10.
		Assert.Equal(new[] { "金币 500", "钻石 10", "导弹 2 个" },
			Play.Find(Details + "CompetitionRewardScrollViewController/finishGrid").GetComponentsInChildren<UILabel>().Select(l => l.text));
		ChildContent[] groups = Play.Find(Details + "CompetitionRewardScrollViewController/fatherGrid").GetComponentsInChildren<ChildContent>();
		Assert.Equal(new[] { "Top 1", "Top 3", "Top 10" }, groups.Select(g => g.top.text));
		Assert.Equal(new[] { "钻石 50", "金币 3000", "抵御伤害 3 个" }, groups.Select(g => g.childGrid.GetComponentInChildren<UILabel>().text));

		Play.Line("click UIRoot/TopBoard/goBackButton");
		// The second competition button opens a different competition in the same details menu.
		Play.Line("click " + Main + "CompetitionButton1");
		Assert.Equal("围栏挑战赛", Text(Details + "CompetitionDitailsController/labName"));
	}

	[Fact]
	public void ARaceWithAChosenAllowedMotorIsRankedAndTheGarageGetsItsMotorBack()
	{
		Play.Start();
		// Switches to the other allowed motor, starts the race, and hires that motor from the
		// garage's lock board before the race runs.
		Race(Details + "CompetitionDitailsController/rightSelectButton", Details + "StartButton", "UIRoot/Menus/GARAGE/StartBoard/lockBoard/HireMotorButton");
		Assert.True(Play.Shown(Points + "1/on") && !Play.Shown(Points + "2"));
		string time = CommonUtil.GetFormatTime(GameData.selectedLevel.OverTime);
		CompetitionListItem[] rows = Play.Find(End + "CompetitionListController/scrollView/grid").GetComponentsInChildren<CompetitionListItem>();
		// The player's time lies between the rivals' 30 and 40 s, so the list shows the player in
		// second place. Each row reads position, motor and time.
		Assert.Equal(new[] { "1 C级铃木隼 00:30.000", "2 D级力帆火刃 " + time, "3 B级本田瑞影 00:40.000" }, rows.Select(r => r.pos.text + " " + r.motor.text + " " + r.time.text));
		Assert.Equal("第 2 名", Text(End + "CompetitionListController/myRank"));

		Play.Line("click " + End + "HomeButton");
		Play.Line("click " + Main + "CompetitionButton");
		Assert.Equal("2", Text(Details + "CompetitionDetailLeftPartController/myRank"));
		// Once the player has a rank of 2, the rows' alphas no longer match and follow this
		// pattern instead.
		Assert.Equal(new float[] { 0xcc, 0x32, 0xcc, 0x32, 0xcc, 0xcc }, Alphas());
		Play.Line("click UIRoot/TopBoard/goBackButton");
		Play.Line("click " + Main + "GarageButton");
		// After the hired race, the garage shows this motor and its index point 14 again.
		Assert.Equal("D级豪爵郎", Text("UIRoot/TopBoard/goMotorInfo/nameLabel"));
		Assert.True(Play.Shown(Points + "14"));
	}

	[Fact]
	public void AFinishedCompetitionsRewardIsClaimedOnce()
	{
		Play.Start();
		Race();
		Play.Line("click " + End + "HomeButton");
		// The week ends (the server's clock can't be moved).
		Play.Server(db => { db["results"][Edition(1)] = db["results"][Edition(0)]; ((JObject)db["results"]).Remove(Edition(0)); });
		Play.Line("click " + Main + "CompetitionButton");
		Play.Line("click " + Details + "GetRewardButton");
		Assert.Equal(MenuType.COMPETITIONSUMMARY, MenuRootController.instance.currentType());
		Assert.Equal("周末经典赛", Text("UIRoot/Menus/COMPETITIONSUMMARY/Reward0/competitionName"));
		Assert.False(Play.Shown("UIRoot/Menus/COMPETITIONSUMMARY/Reward1"));
		// Baselines taken here let the later checks express the reward as a difference.
		int gold = GameData.goldCount, missiles = GameData.propDatas[6].propCount;
		ChannelSdk.NetworkConnected = false;
		// An offline claim only opens the no-connection dialog; the gold is unchanged.
		Play.Line("click UIRoot/Menus/COMPETITIONSUMMARY/Reward0");
		Assert.True(Play.Shown("UIRoot/Dialogs/NoConnection"));
		Assert.Equal(gold, GameData.goldCount);

		ChannelSdk.NetworkConnected = true;
		Play.Line("click UIRoot/Dialogs/NoConnection/OKButton");
		Play.Line("click UIRoot/Menus/COMPETITIONSUMMARY/Reward0");
		// The 3500 gold matches the 500 and 3000 gold rows of the details, and the 2 missiles
		// match the missile row. The gold is also written to prefs, and a claimed flag is stored
		// under the competition's actId.
		Assert.Equal(gold + 3500, GameData.goldCount);
		Assert.Equal(missiles + 2, GameData.propDatas[6].propCount);
		Assert.Equal(gold + 3500, CommonUtil.GetDataInt("GoldCount", 0));
		Assert.True(CommonUtil.GetDataBool("Comp" + CompetitionController.instance.finishedCompetitions[0].actId + "Reward", false));
		Assert.True(Play.Shown("UIRoot/Dialogs/GetReward"));
		Assert.True(Play.Shown("UIRoot/Menus/COMPETITIONSUMMARY/Reward0/haveGet"));

		// The prize's contact form.
		Play.Line("type " + Form + "inpTelNum 12345");
		Play.Line("click " + Form.TrimEnd('/'));
		Assert.StartsWith("[FF0000]号码错误", Text(Form + "labTipInfo"));
		Play.Line("type " + Form + "inpTelNum 138 0013 8000");
		// A QQ number with a leading zero is refused, as is the three-letter address below.
		Play.Line("type " + Form + "inpQQ 0123");
		Play.Line("click " + Form.TrimEnd('/'));
		Assert.StartsWith("[FF0000]QQ号错误", Text(Form + "labTipInfo"));
		Play.Line("type " + Form + "inpQQ 123456");
		Play.Line("type " + Form + "inpAddress abc");
		Play.Line("click " + Form.TrimEnd('/'));
		Assert.StartsWith("[FF0000]地址错误", Text(Form + "labTipInfo"));
		Play.Line("type " + Form + "inpAddress 江苏省南京市玄武区中山路一号");
		ChannelSdk.NetworkConnected = false;
		// An offline submit shows the no-connection dialog. Only the online submit closes the
		// form.
		Play.Line("click " + Form.TrimEnd('/'));
		Assert.True(Play.Shown("UIRoot/Dialogs/NoConnection"));
		Play.Line("click UIRoot/Dialogs/NoConnection/OKButton");
		ChannelSdk.NetworkConnected = true;
		Play.Line("click " + Form.TrimEnd('/'));
		Assert.False(Play.Shown("UIRoot/Dialogs/GetReward"));
		// Clicking the claimed reward again pays nothing and does not reopen the form.
		Play.Line("click UIRoot/Menus/COMPETITIONSUMMARY/Reward0");
		Assert.Equal(gold + 3500, GameData.goldCount);
		Assert.False(Play.Shown("UIRoot/Dialogs/GetReward"));

		Play.Restart();
		Play.Line("click " + Main + "CompetitionButton");
		// After a restart, the contact details are read back from the competition controller once
		// the competition menu has been opened.
		CompetitionController.TelAndAddress posted = CompetitionController.instance.telAndAddress;
		Assert.Equal(new[] { "13800138000", "123456", "江苏省南京市玄武区中山路一号" }, new[] { posted.phone, posted.qq, posted.address });
	}

	/// <summary>
	/// Opens the first competition online, then races it offline from the details (its result is kept) back home.
	/// </summary>
	static void RaceOffline()
	{
		Play.Line("click " + Main + "CompetitionButton");
		// The details were opened online; the connection is dropped only for the start, so the
		// race runs and ends with the no-connection dialog.
		ChannelSdk.NetworkConnected = false;
		Play.Line("click " + Details + "StartButton");
		Play.Frames(1500, () => MenuRootController.instance.currentType() == MenuType.END_COMP);
		Assert.True(Play.Shown("UIRoot/Dialogs/NoConnection"));
		Play.Line("click " + End + "HomeButton");
		ChannelSdk.NetworkConnected = true;
	}

	[Fact]
	public void OfflineTheCompetitionButtonsShowNoConnectionAndARaceIsSentWithTheNextCompetitionsRequest()
	{
		Play.Start();
		ChannelSdk.NetworkConnected = false;
		Play.Line("click " + Main + "CompetitionButton");
		Assert.True(Play.Shown("UIRoot/Dialogs/NoConnection"));
		// Offline, the competition button leaves the player on the main menu.
		Assert.Equal(MenuType.MAIN, MenuRootController.instance.currentType());

		Play.Line("click UIRoot/Dialogs/NoConnection/OKButton");
		ChannelSdk.NetworkConnected = true;
		RaceOffline();
		Play.Line("click " + Main + "CompetitionButton");
		// This test seeds no rival results, so the race kept offline, sent with the reconnected
		// request, ranks first.
		Assert.Equal("1", Text(Details + "CompetitionDetailLeftPartController/myRank"));
	}

	[Fact]
	public void ARaceKeptOfflineIsSentAtTheNextStartAndASlowerLaterRaceDoesNotReplaceTheBest()
	{
		Play.Start();
		Play.Line("click " + Main + "GarageButton");
		// Upgrades the first garage motor before the offline race, which makes the later race on
		// the other motor slower.
		Play.Line("click UIRoot/Menus/GARAGE/StartBoard/updateBoard/Unit0/updateButton");
		Play.Line("click UIRoot/TopBoard/goBackButton");
		RaceOffline();
		float best = GameData.selectedLevel.OverTime;
		Play.Restart();
		// After the restart, the server holds the offline race's time as the record for this
		// week's edition.
		Assert.Equal(best, (float)GameServer.GetMyRanking(UserAllInfo.allInfo.username, int.Parse(Edition(0)))["recordTime"]);

		// The garage's other allowed motor, hired, has no engine upgrade.
		Play.Line("click " + Main + "CompetitionButton");
		Play.Line("click " + Details + "CompetitionDitailsController/rightSelectButton");
		Play.Line("click " + Details + "StartButton");
		Play.Line("click UIRoot/Menus/GARAGE/StartBoard/lockBoard/HireMotorButton");
		Play.Frames(1500, () => MenuRootController.instance.currentType() == MenuType.END_COMP);
		Assert.True(GameData.selectedLevel.OverTime > best);
		// The slower race leaves the best record label at the earlier time.
		Assert.Equal(CommonUtil.GetFormatTime(best), Text(End + "CompetitionListController/bestRecord"));
	}

	[Fact]
	public void MultiplayerOpensWithTheNicknameFromTheServerAndStartsEitherMode()
	{
		Play.Start();
		// Changes the nickname on the server only; opening multiplayer must fetch it into the user
		// info.
		Play.Server(db => db["users"][UserAllInfo.allInfo.username]["nickname"] = "风驰电掣");
		Play.Line("click " + Main + "MuityplayerButton");

		Assert.Equal("风驰电掣", UserAllInfo.allInfo.nickname);
		Assert.Equal(MenuType.MUILTY_PLAYER, MenuRootController.instance.currentType());
		Assert.Matches(@"^\[8E8E8E\]您正与 \[46A3FF\]\d+\[-\] 位赛车手在线游戏\[-\]$", Text("UIRoot/Menus/MUILTY_PLAYER/MuiltyplayerBoard/NowPlayerCount"));
		// Reward lists are read straight from the controller for each mode, with 1 and 3 as
		// arguments, and compared as type and count.
		Assert.Equal(new[] { "0 1000", "1 8" }, MuiltyplayerController.instance.GetRewardList(LevelType.MultiplayerKnockout, 1).Select(r => r.type + " " + r.count));
		Assert.Equal(new[] { "0 400" }, MuiltyplayerController.instance.GetRewardList(LevelType.MultiplayerClassic, 3).Select(r => r.type + " " + r.count));

		Play.Line("click UIRoot/Menus/MUILTY_PLAYER/KnockoutButton");
		Assert.Equal(MenuType.GARAGE, MenuRootController.instance.currentType());
		Assert.Equal(LevelType.MultiplayerKnockout, GameData.selectedLevel.levelType);
		Play.Line("click UIRoot/TopBoard/goBackButton");
		Play.Line("click UIRoot/Menus/MUILTY_PLAYER/ClassicButton");
		Assert.Equal(LevelType.MultiplayerClassic, GameData.selectedLevel.levelType);
	}

	[Fact]
	public void MultiplayerIsGatedByTheMaskTheSwitchTheNetworkAndTheNickname()
	{
		Play.Start();
		try
		{
			// The mask is a static setting, so finally clears it even if the assertion fails;
			// otherwise later tests would see the lock.
			ChannelSdk.MaskMuityplayer = 1;
			Play.Line("click " + Main + "MuityplayerButton");
			Assert.True(Play.Shown("UIRoot/Dialogs/FunctionLock"));
		}
		finally
		{
			ChannelSdk.MaskMuityplayer = 0;
		}
		Play.Line("click UIRoot/Dialogs/FunctionLock/OKButton");
		// With the switch off, the tip dialog appears, and the competition-mode selection stays
		// false.
		FunctionSwitchController.instance.IsMultiplayerModeOpened = false;
		Play.Line("click " + Main + "MuityplayerButton");
		Assert.True(Play.Shown("UIRoot/Dialogs/FunctionTip"));
		Assert.False(FunctionSwitchController.instance.IsSelectedCompetitionMode);

		Play.Line("click UIRoot/Dialogs/FunctionTip/OKButton");
		FunctionSwitchController.instance.IsMultiplayerModeOpened = true;
		ChannelSdk.NetworkConnected = false;
		Play.Line("click " + Main + "MuityplayerButton");
		Assert.True(Play.Shown("UIRoot/Dialogs/NoConnection"));

		Play.Line("click UIRoot/Dialogs/NoConnection/OKButton");
		ChannelSdk.NetworkConnected = true;
		// With the network back and no nickname set yet, the button asks for a nickname first, and
		// the menu stays on MAIN.
		Play.Line("click " + Main + "MuityplayerButton");
		Assert.True(Play.Shown("UIRoot/Dialogs/EditUserNickname"));
		Assert.Equal(MenuType.MAIN, MenuRootController.instance.currentType());
	}
}
