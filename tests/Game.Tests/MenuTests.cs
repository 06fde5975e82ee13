/*
 * Checks main-menu navigation: the menu type MenuRootController reports, the top-bar parts and
 * title shown with it, dialogs stacked over the menu, and calls recorded in ChannelSdk.Calls. Each
 * test starts a new player. Some change GameData directly and then return to the main menu to see
 * its reaction. The music test restarts on the same saved data to show that the setting is read
 * back.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Menu navigation, titles and top bar; settings.
/// </summary>
public class MenuTests
{
    const string Main = "UIRoot/Menus/MAIN/";

    static string Title()
    {
        // The title text in the top bar's type info, shown for menus other than the main menu and
        // the garage.
        return Play.Get<UILabel>("UIRoot/TopBoard/goTypeInfo/typeInfo").text;
    }

    [Fact]
    public void MainButtonsOpenTheirMenusWithTitleAndTopBarAndBackReturnsToMain()
    {
        Play.Start();
        Play.Line("click " + Main + "MissionButton");
        Assert.Equal(MenuType.MISSION, MenuRootController.instance.currentType());
        // The mission menu replaces the main menu, shows its title and the back button, and hides
        // the user info.
        Assert.False(Play.Shown("UIRoot/Menus/MAIN"));
        Assert.Equal("任务", Title());
        Assert.True(Play.Shown("UIRoot/TopBoard/goBackButton") && !Play.Shown("UIRoot/TopBoard/goUserInfo"));
        // Opening the mission menu records an ad call with argument 10; the garage records one
        // with 22.
        Assert.Contains("ShowAd 10", ChannelSdk.Calls);
        Play.Line("click UIRoot/TopBoard/goBackButton");
        Assert.True(Play.Shown("UIRoot/TopBoard/goUserInfo") && !Play.Shown("UIRoot/TopBoard/goTypeInfo"));
        Play.Line("click " + Main + "GarageButton");
        Assert.Equal(MenuType.GARAGE, MenuRootController.instance.currentType());
        // The garage shows the motor info instead of a title.
        Assert.True(Play.Shown("UIRoot/TopBoard/goMotorInfo") && !Play.Shown("UIRoot/TopBoard/goTypeInfo"));
        Assert.Contains("ShowAd 22", ChannelSdk.Calls);
        Play.Line("click UIRoot/TopBoard/goBackButton");
        Assert.True(Play.Shown(Main + "GarageButton"));
        // The main menu has no back button, so a further click is answered "not shown".
        Assert.StartsWith("not shown", GameHost.Run("click UIRoot/TopBoard/goBackButton"));
    }

    [Fact]
    public void WeaponButtonPicksAnOwnedWeaponAsSoonAsTheMainMenuShowsAgain()
    {
        Play.Start();
        // other is the next of four weapon slots after the shown one: for shown 3 it is (3 + 1) %
        // 4 = 0.
        int shown = GameData.weaponShowIndex, other = (shown + 1) % 4;
        Play.Line("click " + Main + "NormalModeButton");
        // With every count zeroed and no weapon kept for good, other becomes the only weapon
        // owned.
        foreach (WeaponSaveData weapon in GameData.weaponDatas)
        {
            weapon.weaponCount = 0;
            weapon.isForever = false;
        }
        GameData.weaponDatas[other].weaponCount = 1;
        // Returning to the main menu must move the shown weapon to that owned one at once.
        Play.Line("click UIRoot/TopBoard/goBackButton");

        Assert.Equal(other, GameData.weaponShowIndex);
    }

    [Fact]
    public void StoreButtonsAndTabsShowExactlyTheirPage()
    {
        Play.Start();
        string[] buttons = { "StoreDiamondButton", "StoreGoldButton", "StoreSpreeButton" };
        string[] pages = { "Diamond", "GoldByMoney", "Gold", "Spree" };
        // tabs maps each button to its page index, so the buttons open Diamond, Gold and Spree (0,
        // 2 and 3).
        int[] tabs = { 0, 2, 3 };
        for (int i = 0; i < buttons.Length; i++)
        {
            Play.Line("click " + Main + buttons[i]);
            Assert.Equal(MenuType.STORE, MenuRootController.instance.currentType());
            Assert.Equal("商城", Title());
            // Exactly one page shows, the one for the clicked button.
            Assert.Equal(new[] { pages[tabs[i]] }, pages.Where(p => Play.Shown("UIRoot/Menus/STORE/" + p)));
            Play.Line("click UIRoot/TopBoard/goBackButton");
        }
        Play.Line("click " + Main + "StoreGoldButton");
        // Choosing the GoldByMoney tab leaves only that page shown and only the second of the four
        // toggles on.
        Play.Line("click UIRoot/Menus/STORE/StoreBoardController/GoldByMoney");
        Assert.Equal(new[] { "GoldByMoney" }, pages.Where(p => Play.Shown("UIRoot/Menus/STORE/" + p)));
        Assert.Equal(new[] { false, true, false, false }, StoreBoardController.instance.toggles.Select(t => t.value));
    }

    [Fact]
    public void DialogButtonsOpenTheirDialogsOverTheMainMenuAndClosingPopsThem()
    {
        Play.Start();
        Play.Line("click " + Main + "FeedBackButton");
        // A dialog opens over the main menu together with the shared Background and sets
        // isShowDialog.
        Assert.True(Play.Shown("UIRoot/Dialogs/FeedBack") && Play.Shown("UIRoot/Dialogs/Background"));
        Assert.True(GameData.isShowDialog);
        Play.Line("click " + Main + "ValueSpreeButton");
        Assert.True(Play.Shown("UIRoot/Dialogs/ValueSpree"));

        // Closing the top dialog leaves the one beneath it open with the flag still set. Closing
        // the last one hides the background and clears the flag.
        Play.Line("click UIRoot/Dialogs/ValueSpree/OKButton");
        Assert.False(Play.Shown("UIRoot/Dialogs/ValueSpree"));
        Assert.True(Play.Shown("UIRoot/Dialogs/FeedBack") && GameData.isShowDialog);
        Play.Line("click UIRoot/Dialogs/FeedBack/CloseButton");
        Assert.False(Play.Shown("UIRoot/Dialogs/Background") || GameData.isShowDialog);

        Play.Line("click " + Main + "MonthSpreeButton");
        // The spree dialog opens while the menu type stays MAIN.
        Assert.True(Play.Shown("UIRoot/Dialogs/DynamicSpree"));
        Assert.Equal(MenuType.MAIN, MenuRootController.instance.currentType());
        Play.Line("click " + Main + "MoreButton");
        Assert.Contains("moreGame", ChannelSdk.Calls);
    }

    [Fact]
    public void TopBarGoldCounterRunsToTheNewValue()
    {
        Play.Start();
        Play.Line("click " + Main + "GarageButton");
        // The upgrade takes gold from 500 to 300. The 30 frames after going back let the top-bar
        // counter reach that value.
        Play.Line("click UIRoot/Menus/GARAGE/StartBoard/updateBoard/Unit0/updateButton");
        Play.Line("click UIRoot/TopBoard/goBackButton");
        Play.Frames(30);

        Assert.Equal("300", Play.Get<UILabel>("UIRoot/TopBoard/goGold/goldLabel").text);
    }

    [Fact]
    public void MusicToggleButtonPausesAndResumesTheMenuMusicAndTheNextRunKeepsIt()
    {
        Play.Start();
        AudioSource music = SoundManager.instance.MenuBackGroundMusic;
        Play.Line("click " + Main + "Settings/MusicToggleButton");
        // The toggle sets the pause flag, stops the menu music and unticks the toggle.
        Assert.True(GameData.isMusicPaused);
        Assert.False(music.isPlaying || Play.Get<UIToggle>(Main + "Settings/MusicToggleButton/toggle").value);

        Play.Restart();
        // After the restart the pause is read back and the music stays silent.
        Assert.True(GameData.isMusicPaused);
        Assert.False(SoundManager.instance.MenuBackGroundMusic.isPlaying);
        Play.Line("click " + Main + "Settings/MusicToggleButton");
        Assert.True(SoundManager.instance.MenuBackGroundMusic.isPlaying);
        // The default of true makes this false a proof that the key was written when the music
        // resumed.
        Assert.False(CommonUtil.GetDataBool(GameData.IS_MUSIC_PAUSED, true));
    }
}
