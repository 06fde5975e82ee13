using UnityEngine;
using Xunit;

/// <summary>
/// The booking of a finished level race (PlayExeMessage.GameOver): the level's rank and record, the gold and the missions.
/// </summary>
public class BookingTests
{
    static LevelSaveData Save
    {
        get { return UserAllInfo.allInfo.seasonDatas[0].levelDatas[0]; }
    }

    /// <summary>
    /// The player runs into the rock at full speed, each time as the engine reports the collision.
    /// </summary>
    static void Crash(int times)
    {
        for (int i = 0; i < times; i++)
        {
            Play.Frames(300, () => GameStaticData.playerControl.speed > 80 && !GameStaticData.inputPlayer.isCrash);
            GameStaticData.inputPlayer.SendMessage("OnCollisionEnter", new Collision { gameObject = Play.Find("Scenery/Rock") });
        }
    }

    static void Over()
    {
        Play.Frames(1200, () => MenuRootController.instance.currentType() == MenuType.OVER);
        Assert.Equal(MenuType.OVER, MenuRootController.instance.currentType());
    }

    [Fact]
    public void ALevelLostThenWonThenRacedSlowerKeepsNoRankThenTheFirstPlaceAndItsRecordAndCountsOneFirstPlace()
    {
        RaceTests.Fresh();
        RaceTests.Race("P/S0/L0");
        Crash(3);
        Over();
        Assert.Equal(5, GameData.selectedLevel.OverRank);
        Assert.True(Save.playerRank == 0 && Save.recordTime == 0 && GameData.goldCount == 500);
        Play.Line("click UIRoot/Menus/OVER/HomeButton");
        RaceTests.Race("P/S0/L0");
        Over();
        float record = Save.recordTime;
        Play.Line("click UIRoot/Menus/OVER/HomeButton");
        RaceTests.Race("P/S0/L0");
        Crash(1);
        Over();
        Assert.True(GameData.selectedLevel.OverRank == 2 && GameData.selectedLevel.OverTime > record);

        Play.Restart();
        // The win's 225, then 80 for the second place, damaged and slower.
        Assert.True(Save.playerRank == 1 && Save.recordTime == record && GameData.goldCount == 500 + 225 + 80);
        Assert.True(MissionDataCollector.passLevelCount == 1 && MissionDataCollector.dailyPassLevelCount == 1);
    }

    [Fact]
    public void TheChainAddsAFifthToTheGoldOfAWinThatPaysForThreeKnockDowns()
    {
        RaceTests.Fresh();
        // The weapon menu has no buttons in the scenes and the draws are random: the chain is got and chosen here.
        CommonUtil.SetDataInt("Weapon2Count", GameData.weaponDatas[2].weaponCount = 1);
        GameData.weaponShowIndex = 2;
        RaceTests.Race("P/S0/L0");
        RaceTests.Hit("AI1", "Player/missile");
        RaceTests.Hit("AI2", "Player/missile");
        RaceTests.Hit("AI3", "Player/missile");
        Over();
        Assert.Equal(1, GameData.selectedLevel.OverRank);
        // First place 100, no damage 25, the record 100 and 5 for the three knock-downs, a fifth more for the chain.
        Assert.Equal(500 + 276, GameData.goldCount);
    }
}
