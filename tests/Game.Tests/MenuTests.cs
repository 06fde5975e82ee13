using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// J5 menu navigation, titles and top bar; J6 settings.
/// </summary>
public class MenuTests
{
    const string Main = "UIRoot/Menus/MAIN/";

    static string Title()
    {
        return Play.Get<UILabel>("UIRoot/TopBoard/goTypeInfo/typeInfo").text;
    }

    [Fact]
    public void MainButtonsOpenTheirMenusWithTitleAndTopBarAndBackReturnsToMain()
    {
        Play.Start();
        string[][] jobs =
        {
            new[] { "NormalModeButton", "LEVEL", "闯关模式", "ShowAd 2" },
            new[] { "MissionButton", "MISSION", "任务", "ShowAd 10" },
            new[] { "WeaponButton", "WEAPON", "武器选择", "ShowAd 9" },
        };
        foreach (string[] job in jobs)
        {
            Play.Line("click " + Main + job[0]);
            Assert.Equal(job[1], MenuRootController.instance.currentType().ToString());
            Assert.True(Play.Shown("UIRoot/Menus/" + job[1]));
            Assert.False(Play.Shown("UIRoot/Menus/MAIN"));
            Assert.Equal(job[2], Title());
            Assert.True(Play.Shown("UIRoot/TopBoard/goBackButton") && !Play.Shown("UIRoot/TopBoard/goUserInfo"));
            Assert.Contains(job[3], ChannelSdk.Calls);
            Play.Line("click UIRoot/TopBoard/goBackButton");
            Assert.True(Play.Shown(Main + "GarageButton"));
            Assert.True(Play.Shown("UIRoot/TopBoard/goUserInfo") && !Play.Shown("UIRoot/TopBoard/goTypeInfo"));
        }

        MenuRootController.instance.ShowMenu(MenuType.LOTTERY);
        Assert.Equal("夺宝", Title());
        MenuRootController.instance.BackMenu(true);
        Play.Line("click " + Main + "GarageButton");
        Assert.Equal(MenuType.GARAGE, MenuRootController.instance.currentType());
        Assert.True(Play.Shown("UIRoot/TopBoard/goMotorInfo") && !Play.Shown("UIRoot/TopBoard/goTypeInfo"));
        Assert.Contains("ShowAd 22", ChannelSdk.Calls);
        Play.Line("click UIRoot/TopBoard/goBackButton");
        Assert.Equal(MenuType.MAIN, MenuRootController.instance.currentType());
        Assert.True(Play.Shown(Main + "GarageButton"));
        Assert.StartsWith("not shown", GameHost.Run("click UIRoot/TopBoard/goBackButton"));
        MenuRootController.instance.BackMenu(true);
        Assert.True(Play.Shown(Main + "GarageButton"));
    }

    [Fact]
    public void WeaponButtonPicksAnOwnedWeaponAsSoonAsTheMainMenuShowsAgain()
    {
        Play.Start();
        int shown = GameData.weaponShowIndex, other = (shown + 1) % 4;
        MenuRootController.instance.ShowMenu(MenuType.LEVEL);
        foreach (WeaponSaveData weapon in GameData.weaponDatas)
        {
            weapon.weaponCount = 0;
            weapon.isForever = false;
        }
        GameData.weaponDatas[other].weaponCount = 1;
        MenuRootController.instance.BackMenu(true);

        Assert.Equal(other, GameData.weaponShowIndex);
    }

    [Fact]
    public void StoreButtonsAndTabsShowExactlyTheirPage()
    {
        Play.Start();
        string[] buttons = { "StoreDiamondButton", "StoreGoldButton", "StoreSpreeButton" };
        string[] pages = { "Diamond", "GoldByMoney", "Gold", "Spree" };
        int[] tabs = { 0, 2, 3 };
        for (int i = 0; i < buttons.Length; i++)
        {
            Play.Line("click " + Main + buttons[i]);
            Assert.Equal(MenuType.STORE, MenuRootController.instance.currentType());
            Assert.Equal("商城", Title());
            Assert.Equal(new[] { pages[tabs[i]] }, pages.Where(p => Play.Shown("UIRoot/Menus/STORE/" + p)));
            DialogRootController.instance.Clear();
            MenuRootController.instance.BackMenu(true);
        }
        Play.Line("click " + Main + "StoreGoldButton");
        Play.Line("click UIRoot/Menus/STORE/StoreBoardController/GoldByMoney");
        Assert.Equal(new[] { "GoldByMoney" }, pages.Where(p => Play.Shown("UIRoot/Menus/STORE/" + p)));
        Assert.Equal(new[] { false, true, false, false }, StoreBoardController.instance.toggles.Select(t => t.value));
    }

    [Fact]
    public void DialogButtonsOpenTheirDialogsOverTheMainMenuAndClosingPopsThem()
    {
        Play.Start();
        Play.Line("click " + Main + "FeedBackButton");
        Assert.True(Play.Shown("UIRoot/Dialogs/FeedBack") && Play.Shown("UIRoot/Dialogs/Background"));
        Assert.True(GameData.isShowDialog);
        Play.Line("click " + Main + "ValueSpreeButton");
        Assert.True(Play.Shown("UIRoot/Dialogs/ValueSpree"));

        DialogRootController.instance.CloseDialog();
        Assert.False(Play.Shown("UIRoot/Dialogs/ValueSpree"));
        Assert.True(Play.Shown("UIRoot/Dialogs/FeedBack") && GameData.isShowDialog);
        DialogRootController.instance.CloseDialog();
        DialogRootController.instance.CloseDialog();
        Assert.False(Play.Shown("UIRoot/Dialogs/Background") || GameData.isShowDialog);

        Play.Line("click " + Main + "MonthSpreeButton");
        Assert.True(Play.Shown("UIRoot/Dialogs/DynamicSpree"));
        Assert.Equal(MenuType.MAIN, MenuRootController.instance.currentType());
        Play.Line("click " + Main + "MoreButton");
        Assert.Contains("moreGame", ChannelSdk.Calls);
    }

    [Fact]
    public void TopBarCountersRunUpToTheNewValuesAndTheStarLabelShowsAllStars()
    {
        Play.Start();
        Play.Frames(30);
        int gold = GameData.goldCount;
        Interface.GoldChange(gold + 1000);
        GameData.allStarCount = 7;
        Play.Frames(30);

        Assert.Equal(gold + 1000 + string.Empty, Play.Get<UILabel>("UIRoot/TopBoard/goGold/goldLabel").text);
        Assert.Equal("7", Play.Get<UILabel>("UIRoot/TopBoard/goStar/starLabel").text);
    }

    [Fact]
    public void MusicToggleButtonPausesAndResumesTheMenuMusicAndTheNextRunKeepsIt()
    {
        Play.Start();
        AudioSource music = SoundManager.instance.MenuBackGroundMusic;
        Play.Line("click " + Main + "Settings/MusicToggleButton");
        Assert.True(GameData.isMusicPaused);
        Assert.False(music.isPlaying || Play.Get<UIToggle>(Main + "Settings/MusicToggleButton/toggle").value);

        Play.Restart();
        Assert.True(GameData.isMusicPaused);
        Assert.False(SoundManager.instance.MenuBackGroundMusic.isPlaying);
        Play.Line("click " + Main + "Settings/MusicToggleButton");
        Assert.True(SoundManager.instance.MenuBackGroundMusic.isPlaying);
        Assert.False(CommonUtil.GetDataBool(GameData.IS_MUSIC_PAUSED, true));
    }

    [Fact]
    public void ModeButtonsSaveTheModeAndTheGravityTipHidesFromTheSecondClickAcrossRuns()
    {
        Play.Start();
        Play.Line("click " + Main + "Settings/ModeToggleButton");
        Assert.False(GameData.isButtonMode);
        GameData.isInGuideScene = true;
        Play.Line("click " + Main + "Settings/ModeToggleButton");
        GameData.isInGuideScene = false;
        Assert.False(GameData.isButtonMode);

        MenuRootController.instance.ShowMenu(MenuType.BUTTON_PLAY);
        string gravity = "UIRoot/Menus/BUTTON_PLAY/GravityModeButton";
        Play.Line("click " + gravity);
        Assert.True(GameData.isButtonMode && Play.Shown(gravity + "/tips"));
        Assert.True(CommonUtil.GetDataBool(GameData.IS_BUTTION_MODE, false));
        Play.Line("click " + gravity);
        Assert.False(Play.Shown(gravity + "/tips"));

        Play.Restart();
        Assert.Equal(2, GameData.clickModeButtonTimes);
        MenuRootController.instance.ShowMenu(MenuType.BUTTON_PLAY);
        Play.Frames(3);
        Assert.False(Play.Find(gravity + "/tips").activeSelf);
    }
}
