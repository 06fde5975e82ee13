/*
 * Plays levels, the guide and multiplayer races through clicks, and through messages sent straight
 * to racers. It then checks GameData, the user record, saved keys, the server file and which
 * objects show. Fresh starts a new player and empties the static race lists, and Race opens a
 * level from normal mode and waits for the start. Hit delivers a trigger contact by message
 * instead of waiting for physics. Waits run Play.Frames with a condition and a frame cap, followed
 * by an assertion that the condition was met. Restarts keep the saved data, so they check what one
 * run leaves for the next.
 */
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Level select and guide, the race; the mode buttons (the gravity button shows in a race).
/// </summary>
public class RaceTests
{
    const string Level = "UIRoot/Menus/LEVEL/";
    const string Info = "UIRoot/Menus/LEVEL_INFO/LevelInfo/";
    /// <summary>
    /// The in-race button panel, under which the nitrogen, weapon, shield, camera and gravity
    /// buttons sit.
    /// </summary>
    const string Buttons = "UIRoot/Menus/BUTTON_PLAY/";

    /// <summary>
    /// A new player; what a race of an earlier test left in the static race state is cleared, as a new process has it.
    /// </summary>
    internal static void Fresh()
    {
        Play.Start();
        // The AI list and the knockout ranking are emptied as a new process has them, so racers
        // from an earlier test's race do not join this one.
        GameStaticData.ais.Clear();
        EliminateRank.Instance().racers.Clear();
    }

    internal static void Race(string level)
    {
        Play.Line("click UIRoot/Menus/MAIN/NormalModeButton");
        Play.Line("click " + Level + level);
        Play.Line("click " + Info + "goStartButton");
        Play.Frames(300, () => GameStaticData.myRaceManager != null && GameStaticData.myRaceManager.raceState == RaceState.Started);
        Assert.Equal(RaceState.Started, GameStaticData.myRaceManager.raceState);
    }

    internal static void Hit(string racer, string by)
    {
        // The racer gets OnTriggerEnter with the hitting object's collider, as a real contact
        // would send, so a hit needs no physics step.
        Play.Find(racer).SendMessage("OnTriggerEnter", Play.Find(by).GetComponent<Collider>());
    }

    [Fact]
    public void SeasonPagesMoveWithTheArrowsAndThePageComesBackAfterARestart()
    {
        Play.Start();
        Play.Line("click UIRoot/Menus/MAIN/NormalModeButton");
        // The first season page hides the left arrow. The right arrow moves to season two, whose
        // index point 1 lights alone.
        Assert.False(Play.Shown(Level + "LeftButton"));
        Play.Line("click " + Level + "RightButton");
        Assert.Equal("赛季二：城市街道", Play.Get<UILabel>(Level + "SeasonInfo/nameLabel").text);
        Assert.True(Play.Shown(Level + "SeasonIndexPoints/1") && !Play.Shown(Level + "SeasonIndexPoints/0"));
        // A level on season two's page is answered "not shown".
        Assert.Equal("not shown: " + Level + "P/S1/L0", GameHost.Run("click " + Level + "P/S1/L0"));

        Play.Restart();
        Play.Line("click UIRoot/Menus/MAIN/NormalModeButton");
        // After the restart the level menu opens on season index 1, so the page was saved.
        Assert.Equal(1, Play.Get<SeasonShowController>(Level + "SeasonShowController").seasonIndex);
        // Asking for season 20 settles on index 9 after three frames; that is the last page, so
        // the right arrow hides.
        Play.Get<SeasonShowController>(Level + "SeasonShowController").ShowSeason(20);
        Play.Frames(3);
        Assert.Equal(9, GameData.seasonShowIndex);
        Assert.False(Play.Shown(Level + "RightButton"));
    }

    [Fact]
    public void AWonRaceKeepsItsRankRecordGoldAndStarsWhichUnlockTheNextLevelForGoodButNotWithoutNetwork()
    {
        Fresh();
        Race("P/S0/L0");
        // Waits up to 1200 frames for the OVER menu after the race.
        Play.Frames(1200, () => MenuRootController.instance.currentType() == MenuType.OVER);
        // First place 100, no damage 25, a new record 100; 3 stars for the place and 1 for the task of 200 gold.
        Assert.True(GameData.goldCount == 725 && GameData.allStarCount == 4 && MissionDataCollector.passLevelCount == 1);
        // Offline, the next-level button leads back to the main menu with the garage camera. The 4
        // stars are counted, but level 1 stays locked.
        ChannelSdk.NetworkConnected = false;
        Play.Line("click UIRoot/Menus/OVER/NextLevelButton");
        Assert.True(MenuRootController.instance.currentType() == MenuType.MAIN && Play.Shown("UIRoot/GarageCamera"));
        Assert.Equal("4", Play.Get<UILabel>("UIRoot/TopBoard/goStar/starLabel").text);
        Assert.True(GameData.seasonDatas[0].levelDatas[1].isLock);

        ChannelSdk.NetworkConnected = true;
        // Back online, opening normal mode unlocks level 1. Only that next level is unlocked;
        // level 2 stays locked.
        Play.Line("click UIRoot/Menus/MAIN/NormalModeButton");
        Assert.False(GameData.seasonDatas[0].levelDatas[1].isLock);
        Assert.True(GameData.seasonDatas[0].levelDatas[2].isLock);

        // After the restart, gold, stars, the pass count and the unlock are all read back.
        Play.Restart();
        Assert.True(GameData.goldCount == 725 && GameData.allStarCount == 4 && MissionDataCollector.passLevelCount == 1);
        Assert.False(GameData.seasonDatas[0].levelDatas[1].isLock);
        Play.Line("click UIRoot/Menus/MAIN/NormalModeButton");
        Play.Line("click " + Level + "P/S0/L0");
        // The won level's info shows the place reached and a best record line.
        Assert.Equal("第一名", Play.Get<UILabel>(Info + "labStarInfo").text);
        Assert.StartsWith("[A3A3A3]最佳记录", Play.Get<UILabel>(Info + "labRecordTime").text);
    }

    [Fact]
    public void DiamondsUnlockASeasonWhoseAnimationEndsInEndAnimation()
    {
        Play.Start();
        Play.Line("click UIRoot/Menus/MAIN/NormalModeButton");
        Play.Line("click " + Level + "RightButton");
        Interface.DiamondChange(100);
        // The season's lock button charges diamonds, leaving 70. It unlocks season two and its
        // first level in the user record and starts the unlock animation.
        Play.Line("click " + Level + "P/S1/lockInfo/lockButton");
        Assert.Equal(70, GameData.diamondCount);
        Assert.False(UserAllInfo.allInfo.seasonDatas[1].isLock || UserAllInfo.allInfo.seasonDatas[1].levelDatas[0].isLock);
        Assert.True(GameData.isPlayAnimation);
        // The animation ends within 100 frames. Two more frames let the page hide the lock info,
        // tag the first level as new and show 70 in the top bar.
        Play.Frames(100, () => !GameData.isPlayAnimation);
        Assert.False(GameData.isPlayAnimation);
        Play.Frames(2);
        Assert.False(Play.Shown(Level + "P/S1/lockInfo"));
        Assert.True(Play.Shown(Level + "P/S1/L0/newTag"));
        Assert.Equal("70", Play.Get<UILabel>("UIRoot/TopBoard/goDiamond/diamondLabel").text);
    }

    [Fact]
    public void LevelInfoShowsTheLevelAndDiamondsUnlockIt()
    {
        Play.Start();
        Play.Line("click UIRoot/Menus/MAIN/NormalModeButton");
        // Level two of season one is locked for a new player. Its info shows the name, type, place
        // goal and task, plus the lock tag, with no start button.
        Play.Line("click " + Level + "P/S0/L1");
        Assert.Equal("1-2", Play.Get<UILabel>(Info + "labLevelName").text);
        Assert.Equal("障碍赛", Play.Get<UILabel>(Info + "labLevelType").text);
        Assert.StartsWith("第一名 01:00.000", Play.Get<UILabel>(Info + "labStarInfo").text);
        Assert.Equal("无损伤完成比赛", Play.Get<UILabel>(Info + "goTaskInfo/Task0/taskInfo").text);
        Assert.True(Play.Shown(Info + "goLockTag") && !Play.Shown(Info + "goStartButton"));

        // Unlocking from the info costs 10 of the 20 starting diamonds. After 30 frames the
        // animation is over, the level is unlocked and the start button shows.
        Play.Line("click " + Info + "UnLockLevelButton");
        Assert.Equal(10, GameData.diamondCount);
        Play.Frames(30);
        Assert.False(GameData.isPlayAnimation || GameData.selectedLevel.isLock);
        Assert.True(Play.Shown(Info + "goStartButton") && !Play.Shown(Info + "goLockTag"));
    }

    [Fact]
    public void TheGuideRaceThenTheMenuGuideWithAFreeUpgradeClearTheNeedsForGood()
    {
        Fresh();
        Play.Line("click UIRoot/Menus/MAIN/GuideButton");
        // Confirming the guide loads the guide level and clears the first-into-game flag in memory
        // and in saved data. From then on the menu guide is needed.
        Play.Line("click UIRoot/Dialogs/GuideTipConfirm/OKButton");
        Assert.Equal(MenuType.START_LOAD, MenuRootController.instance.currentType());
        Assert.Equal(LevelType.Guide, GameData.selectedLevel.levelType);
        Assert.False(GameData.isFirstIntoGame || CommonUtil.GetDataBool("isFirstIntoGame", true));
        Assert.True(GameData.isNeedMenuGuide);

        // The guide race gets up to 800 frames to reach its FINISH step.
        Play.Frames(800, () => GuideShowController.instance.CurrentType() == GuideType.FINISH);
        Assert.True(GameData.isInGuideScene);
        Play.Line("click UIRoot/Guides/FINISH/OKButton");
        Assert.Equal(MenuType.GARAGE, MenuRootController.instance.currentType());
        // FINISH's OK opens the garage on the update-motor guide step.
        Assert.True(Play.Shown("UIRoot/Guides/START_UPDATE_MOTOR") && UserAllInfo.allInfo.settingDatas.isNeedMenuGuide);
        Play.Line("click UIRoot/Menus/GARAGE/StartBoard/updateBoard/Unit0/updateButton");
        // The guided upgrade reaches grade 1 without charging. Gold is 500 plus the guide gold,
        // diamonds are 20 plus the guide diamonds, and the reward is marked received.
        Assert.Equal(1, UserAllInfo.allInfo.motorDatas[0].motorUnits[0].unitGrade);
        Assert.True(GameData.goldCount == 500 + GameData.guideGoldCount && UserAllInfo.allInfo.settingDatas.hasGetGuideReward);
        Assert.Equal(20 + GameData.guideDiamondCount, UserAllInfo.allInfo.diamond);
        Play.Line("click UIRoot/TopBoard/goBackButton");
        // After going back during the menu guide, the garage button is hidden, which leaves the
        // weapon step.
        Assert.Equal("not shown: UIRoot/Menus/MAIN/GarageButton", GameHost.Run("click UIRoot/Menus/MAIN/GarageButton"));
        Assert.Equal(MenuType.MAIN, MenuRootController.instance.currentType());
        Play.Line("click UIRoot/Menus/MAIN/WeaponButton");
        // Confirming the weapon step clears every guide flag in memory and in saved data, and the
        // garage then opens normally.
        Play.Line("click UIRoot/Guides/START_SELECT_WEAPON/OKButton");
        Assert.False(GameData.isInGuideScene || GameData.isShowMenuGuide || GameData.isNeedUpdateGuide);
        Assert.False(UserAllInfo.allInfo.settingDatas.isNeedMenuGuide || CommonUtil.GetDataBool("isNeedUpdateGuide", true));
        Play.Line("click UIRoot/TopBoard/goBackButton");
        Play.Line("click UIRoot/Menus/MAIN/GarageButton");

        Play.Restart();
        Assert.False(GameData.isNeedMenuGuide);
        // A second guide race pays nothing and leads back to the menu without its guide.
        Play.Line("click UIRoot/Menus/MAIN/GuideButton");
        Play.Line("click UIRoot/Dialogs/GuideTipConfirm/OKButton");
        Play.Frames(800, () => GuideShowController.instance.CurrentType() == GuideType.FINISH);
        Play.Line("click UIRoot/Guides/FINISH/OKButton");
        // This FINISH leaves the guide scene for MAIN with no update step, and the balances keep
        // their first-guide values.
        Assert.False(GameData.isInGuideScene || Play.Shown("UIRoot/Guides/START_UPDATE_MOTOR"));
        Assert.Equal(MenuType.MAIN, MenuRootController.instance.currentType());
        Assert.True(GameData.goldCount == 500 + GameData.guideGoldCount && GameData.diamondCount == 20 + GameData.guideDiamondCount);
    }

    [Fact]
    public void ARaceFromTheMenuUsesTheMotorPropsAndWeaponAndEndsOnTheOverMenu()
    {
        Fresh();
        Play.Line("click UIRoot/Menus/MAIN/GarageButton");
        Play.Line("drag UIRoot/Menus/GARAGE/MotorViewButton -100");
        // Motor 1 is hired, so the race runs on it.
        Play.Line("click UIRoot/Menus/GARAGE/StartBoard/lockBoard/HireMotorButton");
        Play.Line("click UIRoot/TopBoard/goBackButton");
        Interface.PropCountChange(5, 1);
        // The weapon menu has no buttons in the scenes and the draws are random: the cactus is bought and chosen here.
        CommonUtil.SetDataInt("Weapon3Count", GameData.weaponDatas[3].weaponCount = 2);
        GameData.weaponShowIndex = 3;
        Play.Line("click UIRoot/Menus/MAIN/NormalModeButton");
        Play.Line("click " + Level + "P/S0/L0");
        Play.Line("click " + Info + "goStartButton");
        // 25 frames after the start the loaded scene is still MenuScene.
        Play.Frames(25);
        Assert.Equal("MenuScene", Application.loadedLevelName);

        MotorData motor = GameData.selectedMotor;
        // The engine is expected at its grade-0 value times 1.1, to three decimals, and the tire
        // at its plain grade-0 value.
        Assert.Equal(motor.motorUnits[0].unitGradeInfos[0].unitValue * 1.1f, motor.CurrentEngineValue, 3);
        Assert.Equal(motor.motorUnits[3].unitGradeInfos[0].unitValue, motor.CurrentTireValue);
        Assert.True(GameData.selectedProp.isAutoNitrogen);
        Assert.Equal(20f, GameData.selectedProp.nitrogenValue);
        // The hire and the weapon use are spent on the server before the race ends.
        JToken record = null;
        // The server file is read before the race ends: the hire count is back to 0 and weapon 3
        // has gone from 2 to 1.
        Play.Server(db => record = db["users"][UserAllInfo.allInfo.username]);
        Assert.True((int)record["motorDatas"][1]["hiredTimes"] == 0 && (int)record["weaponDatas"][3]["weaponCount"] == 1);

        // The objects expected to appear, in this order, as the race scene is built.
        string[] order = { "MotorCamera", "MinimapCamera", "LapDisplay", "RacePrepare", "UIRoot/Menus/BUTTON_PLAY", "Scenery" };
        int[] at = new int[order.Length];
        // at[i] keeps the first frame on which object i is active. Frames count from 1, so 0 means
        // not seen yet, and the loop stops after 59 frames or once Scenery has appeared.
        for (int frame = 1; frame < 60 && at[order.Length - 1] == 0; frame++)
        {
            Play.Frames(1);
            for (int i = 0; i < order.Length; i++)
            {
                GameObject go = EngineHost.FindPath(order[i]);
                at[i] = at[i] == 0 && go != null && go.activeSelf ? frame : at[i];
            }
        }
        // The first five frames must rise strictly, while Scenery may appear on the same frame as
        // the button panel. The frame list is printed if the check fails.
        Assert.True(at[0] > 0 && at[0] < at[1] && at[1] < at[2] && at[2] < at[3] && at[3] < at[4] && at[4] <= at[5], string.Join(",", at));
        Assert.False(Play.Shown("UIRoot/GarageCamera"));

        Play.Frames(1200, () => MenuRootController.instance.currentType() == MenuType.OVER);
        Assert.Equal(MenuType.OVER, MenuRootController.instance.currentType());
        // The race ran three laps. The next-level button opens the info of level 1-2 with its
        // start button, because the win unlocked it.
        Assert.Equal(3, GameData.selectedLevel.CurrentLap);
        Play.Line("click UIRoot/Menus/OVER/NextLevelButton");
        Assert.Equal(MenuType.LEVEL_INFO, MenuRootController.instance.currentType());
        Assert.Equal("1-2", Play.Get<UILabel>(Info + "labLevelName").text);
        Assert.True(Play.Shown(Info + "goStartButton"));
    }

    [Fact]
    public void AStartOnALockedMotorWaitsInTheGarageUntilItIsBoughtOrHiredButNotAfterLeavingOrSwiping()
    {
        Play.Start();
        // Board is the garage start-board prefix, and View is a drag line that takes a distance.
        const string Board = "UIRoot/Menus/GARAGE/StartBoard/", View = "drag UIRoot/Menus/GARAGE/MotorViewButton ";
        Play.Line("click UIRoot/Menus/MAIN/GarageButton");
        Play.Line(View + "-100");
        Play.Line("click UIRoot/TopBoard/goBackButton");
        Play.Line("click UIRoot/Menus/MAIN/NormalModeButton");
        Play.Line("click " + Level + "P/S0/L0");
        Play.Line("click " + Info + "goStartButton");
        // Starting on locked motor 1 leads to the garage and its lock board instead of a race.
        Assert.True(MenuRootController.instance.currentType() == MenuType.GARAGE && Play.Shown(Board + "lockBoard"));
        // Another motor shown, or the garage left, the start no longer waits.
        Play.Line(View + "100");
        // After swiping to motor 0 the menu stays GARAGE, so no race starts.
        Assert.Equal(MenuType.GARAGE, MenuRootController.instance.currentType());
        Play.Line(View + "-100");
        Play.Line("click " + Board + "startButton");
        // Three back clicks leave the garage and return to the main menu with no race started.
        for (int i = 0; i < 3; i++)
        {
            Play.Line("click UIRoot/TopBoard/goBackButton");
        }

        ToKnockout();
        // Buying the shown locked motor keeps the garage open and shows the update board instead
        // of the lock board.
        Play.Line("click " + Board + "lockBoard/BuyMotorButton");
        Assert.True(MenuRootController.instance.currentType() == MenuType.GARAGE && Play.Shown(Board + "updateBoard"));
        // On the next locked motor, start and then hire lead straight to MATCH_PALYER: here the
        // start waits for the hire.
        Play.Line(View + "-100");
        Play.Line("click " + Board + "startButton");
        Play.Line("click " + Board + "lockBoard/HireMotorButton");
        Assert.Equal(MenuType.MATCH_PALYER, MenuRootController.instance.currentType());
    }

    /// <summary>
    /// Named in the dialog that the multiplayer button asks with, the player picks the knockout race, in the garage.
    /// </summary>
    static void ToKnockout()
    {
        // The first click asks for a nickname. Once the name is saved, the second click opens the
        // multiplayer menu.
        Play.Line("click UIRoot/Menus/MAIN/MuityplayerButton");
        Play.Line("type UIRoot/Dialogs/EditUserNickname/NickNameOKButton/nickName 小飞侠");
        Play.Line("click UIRoot/Dialogs/EditUserNickname/NickNameOKButton");
        Play.Line("click UIRoot/Menus/MAIN/MuityplayerButton");
        Play.Line("click UIRoot/Menus/MUILTY_PLAYER/KnockoutButton");
    }

    /// <summary>
    /// A new player in a knockout room on the motor given.
    /// </summary>
    static void Room()
    {
        Fresh();
        ToKnockout();
        // Starting from the garage after the knockout choice enters the match room.
        Play.Line("click UIRoot/Menus/GARAGE/StartBoard/startButton");
    }

    [Fact]
    public void TheMultiplayerRoomMatchesThePlayerByNicknameAndChangesRoomOrMotor()
    {
        const string Match = "UIRoot/Menus/MATCH_PALYER/";
        Room();
        Assert.Equal("多人淘汰", Play.Get<UILabel>("UIRoot/TopBoard/goTypeInfo/typeInfo").text);
        // After 20 frames room slot 0 holds the player's nickname and shows Ready instead of
        // Matching.
        Play.Frames(20);
        Assert.Equal("小飞侠", Play.Get<UILabel>(Match + "Room/0/Nickname").text);
        Assert.True(Play.Shown(Match + "Room/0/Ready") && !Play.Shown(Match + "Room/0/Matching"));
        // Changing room sets slot 0 back to Matching with an empty name.
        Play.Line("click " + Match + "ChangeRoomButton");
        Assert.True(Play.Shown(Match + "Room/0/Matching"));
        Assert.Equal("", Play.Get<UILabel>(Match + "Room/0/Nickname").text);
        // Changing the motor goes back to the garage.
        Play.Line("click " + Match + "MuityplayChangeMotor");
        Assert.Equal(MenuType.GARAGE, MenuRootController.instance.currentType());
    }

    [Fact]
    public void AMultiplayerRaceRanksTheRoomAndRewardsThePlaceOnce()
    {
        const string Rank = "UIRoot/Menus/MUITYPLAY_RANK/";
        Room();
        // Waits for the start just as Race does.
        Play.Frames(300, () => GameStaticData.myRaceManager != null && GameStaticData.myRaceManager.raceState == RaceState.Started);
        // The player's label reads the fixed self-label, while AI1 shows the nickname of the
        // second room entry.
        Assert.Equal("我", Play.Get<UI.NickNameLabel>("Player/NickNameLabel").nameText.text);
        Assert.Equal(GameData.MuityplayerInfos[1].Nickname, Play.Get<UI.NickNameLabel>("AI1/NickNameLabel").nameText.text);
        // A missile hit knocks AI1 out, so its place in the ranking is known.
        Hit("AI1", "Player/missile");

        // Waits for the rank menu, then two frames for its rows to fill.
        Play.Frames(1200, () => MenuRootController.instance.currentType() == MenuType.MUITYPLAY_RANK);
        Play.Frames(2);
        UI.MuityplayerInfo me = GameData.MuityplayerInfos[0];
        // The knocked-out AI1 fills RankItem6, and the player's row at me.Rank carries the
        // highlight.
        Assert.Equal(GameData.MuityplayerInfos[1].Nickname, Play.Get<UILabel>(Rank + "RankItem6/Nickname").text);
        Assert.Equal("小飞侠", Play.Get<UILabel>(Rank + "RankItem" + me.Rank + "/Nickname").text);
        Assert.True(me.IsFinish && me.Time > 0 && Play.Shown(Rank + "RankItem" + me.Rank + "/PlayerBG"));
        // The expected gold is 500 plus the first reward count shown.
        int gold = 500 + int.Parse(Play.Get<UILabel>(Rank + "Reward0/Count").text);
        Play.Line("click " + Rank + "EnterMuityplayRecordButton");
        Assert.Equal(MenuType.MUITYPLAY_RECORD, MenuRootController.instance.currentType());
        Play.Line("click UIRoot/TopBoard/goBackButton");
        // Visiting the record menu and then quitting pays that reward once. The restart shows the
        // same total saved.
        Play.Line("click " + Rank + "QuitMuityplayButton");
        Assert.Equal(MenuType.MAIN, MenuRootController.instance.currentType());
        Assert.Equal(gold, GameData.goldCount);

        Play.Restart();
        Assert.Equal(gold, GameData.goldCount);
    }

    [Fact]
    public void ModeButtonsSaveTheModeAndTheGravityTipHidesFromTheSecondClickAcrossRuns()
    {
        Fresh();
        // The settings toggle clears button mode.
        Play.Line("click UIRoot/Menus/MAIN/Settings/ModeToggleButton");
        Assert.False(GameData.isButtonMode);
        Race("P/S0/L0");
        string gravity = Buttons + "GravityModeButton";
        // The first gravity click turns button mode on, in memory and under the saved key, and
        // shows the tip. The second click hides the tip.
        Play.Line("click " + gravity);
        Assert.True(GameData.isButtonMode && Play.Shown(gravity + "/tips"));
        Assert.True(CommonUtil.GetDataBool(GameData.IS_BUTTION_MODE, false));
        Play.Line("click " + gravity);
        Assert.False(Play.Shown(gravity + "/tips"));

        Play.Restart();
        // Clears the static race lists as Fresh does, but keeps the saved data from the restart.
        GameStaticData.ais.Clear();
        EliminateRank.Instance().racers.Clear();
        Race("P/S0/L0");
        // On the next run the tip stays hidden from the start.
        Assert.False(Play.Shown(gravity + "/tips"));
    }

    [Fact]
    public void InRaceButtonsUseTheCountsThenAskToBuyAndWaitForTheirCooldown()
    {
        Fresh();
        Interface.PropCountChange(6, 1);
        Race("P/S0/L0");
        GameStaticData.pauseController.activatePause = true;
        // Nitrogen switches on useSpeedMotor.
        Play.Line("click " + Buttons + "NitrogenButton");
        Assert.True(GameStaticData.inputPlayer.useSpeedMotor);

        // The missile spends the single prop 6 and shows on the player, and its button hides
        // during the cooldown.
        Play.Line("click " + Buttons + "UseMissileButton");
        Assert.Equal(0, UserAllInfo.allInfo.propDatas[6].propCount);
        Assert.True(Play.Shown("Player/missile"));
        Assert.StartsWith("not shown", GameHost.Run("click " + Buttons + "UseMissileButton"));
        // 205 frames end the cooldown. With none left, the button opens MissileBuy at 2.00, and
        // the paid purchase gives 5 missiles.
        Play.Frames(205);
        Play.Line("click " + Buttons + "UseMissileButton");
        Assert.Equal("2.00", Play.Get<UILabel>("UIRoot/Dialogs/MissileBuy/labCostCount").text);
        ChannelSdk.PayAnswer = true;
        Play.Line("click UIRoot/Dialogs/MissileBuy/BuyButton");
        Assert.Equal(5, GameData.propDatas[6].propCount);

        // With no shield prop, the shield costs 10 of the 20 diamonds. It shows on the player and
        // its button hides during the cooldown.
        Play.Line("click " + Buttons + "UseShieldButton");
        Assert.Equal(10, GameData.diamondCount);
        Assert.True(Play.Shown("Player/Shield"));
        Assert.StartsWith("not shown", GameHost.Run("click " + Buttons + "UseShieldButton"));
        Interface.DiamondChange(5);
        // 405 frames end the cooldown, and the next click opens the shortage dialog. RightButton
        // raises the amount to 4 at 40 diamonds, and buying leaves 5 + 66 - 40 = 31.
        Play.Frames(405);
        Play.Line("click " + Buttons + "UseShieldButton");
        Play.Line("click UIRoot/Dialogs/PropDeficiency/RightButton");
        Assert.Equal("4", Play.Get<UILabel>("UIRoot/Dialogs/PropDeficiency/labPropCount").text);
        Assert.Equal("40", Play.Get<UILabel>("UIRoot/Dialogs/PropDeficiency/labCostCount").text);
        Play.Line("click UIRoot/Dialogs/PropDeficiency/BuyButton");
        Assert.Equal(4, UserAllInfo.allInfo.propDatas[3].propCount);
        Assert.Equal(5 + 66 - 40, GameData.diamondCount);
    }

    [Fact]
    public void CrashesShieldsAndKnockoutHits()
    {
        Fresh();
        // Level 2 is unlocked directly so the race can start there.
        GameData.seasonDatas[0].levelDatas[2].isLock = false;
        Race("P/S0/L2");
        MotorInput player = GameStaticData.inputPlayer;
        GameObject rock = Play.Find("Scenery/Rock");
        // Hitting the rock at speed 70 does not crash the player. At 90 it crashes once, vibrates
        // once and counts one damage, and 45 frames later the player has recovered.
        player.control.speed = 70;
        player.SendMessage("OnCollisionEnter", new Collision { gameObject = rock });
        Assert.False(player.isCrash);
        player.control.speed = 90;
        player.SendMessage("OnCollisionEnter", new Collision { gameObject = rock });
        Assert.True(player.isCrash);
        Assert.Equal(1, Handheld.vibrateCount);
        Assert.Equal(1, GameData.selectedLevel.DamageCount);
        Play.Frames(45);
        Assert.False(player.isCrash);

        // The missile hit hides AI1, counts a knock, shows the knocked tip and slows time to 0.3.
        Hit("AI1", "Player/missile");
        Assert.False(Play.Shown("AI1"));
        Assert.Equal(1, GameData.selectedLevel.KnockedCount);
        Assert.True(Play.Shown(Buttons + "KnockedTip"));
        Assert.Equal(0.3f, Time.timeScale);

        // The open shield takes the first weapon hit without a crash and disappears. The second
        // hit ends the race in fourth place, with no gold paid and a saved rank of 0.
        player.shieldTrigger.Open(true);
        Hit("Player", "AI2/weapon");
        Assert.False(player.isCrash || Play.Shown("Player/Shield"));
        Hit("Player", "AI2/weapon");
        Assert.Equal(RaceState.Finished, GameStaticData.myRaceManager.raceState);
        Assert.Equal(4, GameData.selectedLevel.OverRank);
        Assert.True(GameData.goldCount == 500 && UserAllInfo.allInfo.seasonDatas[0].levelDatas[2].playerRank == 0);
    }

    [Fact]
    public void CameraLapBannersAndMinimapFollowThePlayer()
    {
        Fresh();
        Race("P/S0/L0");
        Play.Frames(10);
        // Ten frames in, the lap banner shows the lap and the number 2 sprites, and the AI
        // nickname is hidden.
        Assert.True(Play.Shown("LapDisplay/lap") && Play.Shown("LapDisplay/num2"));
        Assert.False(Play.Get<UI.NickNameLabel>("AI1/NickNameLabel").nameText.gameObject.activeSelf);
        Play.Frames(100);
        // With the race paused, the field of view must equal speed / 10 + 70 rounded to a whole
        // number: speed 150 gives 85.
        GameStaticData.pauseController.activatePause = true;
        Play.Frames(3);
        Assert.Equal(GameStaticData.playerControl.speed / 10 + 70, Camera.main.fieldOfView, 0);
        Vector3 player = GameStaticData.player.transform.position;
        Assert.True(player.z > 100);
        // The minimap camera and the player's minimap tag follow the player's z.
        Assert.Equal(player.z, Play.Find("MinimapCamera").transform.position.z);
        Assert.Equal(player.z, Play.Get<MinimapTag>("Player").tagInstance.position.z);

        // The player is moved to the origin and, after one frame, the distance is set to 2100.
        // Resuming then replaces the lap banner with the end banner.
        GameStaticData.player.transform.position = Vector3.zero;
        Play.Frames(1);
        GameStaticData.playerDetail.RacerDistance = 2100;
        GameStaticData.pauseController.activatePause = false;
        Play.Frames(10);
        Assert.True(Play.Shown("LapDisplay/end") && !Play.Shown("LapDisplay/lap"));

        // The camera button cycles the saved cameraPos 0, 1, 2 and back to 0: one click gives 1
        // and three give 0.
        Play.Line("click " + Buttons + "CameraButton");
        Assert.Equal(1, PlayerPrefs.GetInt("cameraPos"));
        Play.Line("click " + Buttons + "CameraButton");
        Play.Line("click " + Buttons + "CameraButton");
        Assert.Equal(0, PlayerPrefs.GetInt("cameraPos"));
    }
}
