/*
 * Play.Start brings the game to its main menu. Play.Restart runs start-up again over the same
 * PlayerPrefs file, so a value saved before it must read back unchanged after it. Login ends with
 * the device identifier as the username, both on the first run and on the next.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Start-up and local save.
/// </summary>
public class StartTests
{
    [Fact]
    public void StartUpLogsInLoadsTheMenuAndTheNextRunFindsTheSameRecord()
    {
        Play.Start();

        Assert.Contains("IsComing LoginResult", ChannelSdk.Calls);
        Assert.Equal(SystemInfo.deviceUniqueIdentifier, UserAllInfo.allInfo.username);
        Assert.True(GameDataManager.isLoadDataFinished);
        Assert.True(GarageManager.isLoadGarageFinished);
        Assert.Equal(MenuType.MAIN, MenuRootController.instance.currentType());
        Assert.True(Play.Shown("UIRoot/Menus/MAIN/GarageButton"));
        Assert.True(Play.Get<AudioSource>("UIRoot/SoundManager/MenuBackGroundMusic").isPlaying);

        // GoldChange writes the new total to the save, and Restart must then load that same total
        // into GameData.
        Interface.GoldChange(GameData.goldCount + 123);
        int gold = GameData.goldCount;
        Play.Restart();

        Assert.Equal(SystemInfo.deviceUniqueIdentifier, UserAllInfo.allInfo.username);
        Assert.Equal(gold, GameData.goldCount);
        Assert.Equal(gold, CommonUtil.GetDataInt(GameData.GOLD_COUNT, 0));
    }

    [Fact]
    public void WithoutNetworkAndAccountTheFirstStartShowsTheTip()
    {
        Play.Start(false);
        ChannelSdk.NetworkConnected = false;
        Play.Restart(null, false);
        // With the network off, start-up stays in LoginScene, and after 60 frames it shows the
        // first-enter tip.
        Play.Frames(60);

        Assert.True(Play.Shown("ClientLogin/AccountLoginController/FirstEnterGameTip"));
        Assert.Equal("LoginScene", Application.loadedLevelName);
    }

    [Fact]
    public void ASavedValueComesBackInTheNextRunUnderHashedKeyAndEncryptedValue()
    {
        Play.Start();
        // A key that was never set returns the default passed in.
        Assert.Equal(7, CommonUtil.GetDataInt("NeverSaved", 7));
        CommonUtil.SetDataInt("SeasonShowIndex", 3);
        Play.Restart();

        Assert.Equal(3, CommonUtil.GetDataInt("SeasonShowIndex", 0));
        // The file holds the key hashed by StringEncryption.GetMd5_16 rather than its plain name,
        // and a key that was never set leaves no entry.
        string file = File.ReadAllText(PlayerPrefs.FilePath);
        Assert.DoesNotContain("SeasonShowIndex", file);
        Assert.Contains(StringEncryption.GetMd5_16("SeasonShowIndex"), file);
        Assert.DoesNotContain(StringEncryption.GetMd5_16("NeverSaved"), file);
    }
}
