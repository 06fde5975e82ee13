/*
 * Each test builds a JSON tree by hand or drives the running game through Play and GameHost, then
 * checks static game fields and scene objects. Play.Start comes before any scene query.
 * Play.Frames moves time forward so that timed components can finish. Tests that change static
 * Screen, SystemInfo or ChannelSdk values put them back in finally blocks, so those values do not
 * carry into the next test in the same process.
 */
using TorleLia.Data.Json;
using UnityEngine;
using Xunit;

/// <summary>
/// The TorleLia JSON collection and the small parts.
/// </summary>
public class SmallPartsTests
{
    [Fact]
    public void JsonPathWalksAndAPlainValueNamesItselfInTheError()
    {
        JObject root = new JObject(), a = new JObject();
        a.Add("b", new JString("x"));
        root.Add("a", a);

        // Get takes a dotted path and walks one key per segment, so a then b resolves to the
        // string token added above.
        Assert.Equal("x", ((JString)root.Get("a.b")).Value);
        // A path that runs past a leaf does not throw. It returns a token of type None whose name
        // is the segment that failed, here c.
        JToken none = root.Get("a.b.c");
        Assert.Equal(JType.None, none.Type);
        Assert.Equal("c", none.Name);
        JToken b = root["a"]["b"];
        // Indexing returns the string token itself. Asking it for a collection throws, and the
        // message names both the token's type and its key.
        Assert.Equal("Try to do AsCollection() on String token! (name=\"b\")", Assert.Throws<JInvalidTypeException>(() => b.AsCollection()).Message);
    }

    [Fact]
    public void TheBackKeyOnTheMainMenuBringsUpTheExitDialogWhoseExitEndsTheGame()
    {
        Play.Start();
        Play.Line("back");
        Assert.True(Play.Shown("UIRoot/Dialogs/Exit"));
        Play.Line("click UIRoot/Dialogs/Exit/CloseButton");
        // Closing hides the dialog and also clears GameData.isShowDialog, so both are checked.
        Assert.False(Play.Shown("UIRoot/Dialogs/Exit") || GameData.isShowDialog);
        Play.Line("click UIRoot/Menus/MAIN/GarageButton");
        // In the garage the back key does not open the exit dialog.
        Play.Line("back");
        Assert.False(Play.Shown("UIRoot/Dialogs/Exit"));

        // Going back reaches the main menu, where back opens the exit dialog again. A null result
        // from Run means the click went through, and the exit button sets
        // Application.quitRequested.
        Play.Line("click UIRoot/TopBoard/goBackButton");
        Play.Line("back");
        Assert.Null(GameHost.Run("click UIRoot/Dialogs/Exit/ExitButton"));
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void GarageEffectsSetTheirRenderQueueAndGoAwayAfterTheirTime()
    {
        Play.Start();
        // The material is read from the template's RenderQueueSet before the update runs. After
        // the update its render queue is expected to be 3000.
        Material material = Play.Get<RenderQueueSet>("UIRoot/Effects/ChangeEffect").materials[0];
        Play.Line("click UIRoot/Menus/MAIN/GarageButton");
        Play.Line("click UIRoot/Menus/GARAGE/StartBoard/updateBoard/Unit0/updateButton");
        // One frame lets the update button spawn both effect clones.
        Play.Frames(1);

        Assert.True(GameObject.Find("ChangeEffect(Clone)") != null);
        Assert.True(GameObject.Find("UpdateGlow(Clone)") != null);
        Assert.Equal(3000, material.renderQueue);
        // After 22 more frames both clones are gone, while the UpdateGlow template under
        // UIRoot/Effects stays in place.
        Play.Frames(22);
        Assert.True(GameObject.Find("ChangeEffect(Clone)") == null);
        Assert.True(GameObject.Find("UpdateGlow(Clone)") == null);
        Assert.True(Play.Find("UIRoot/Effects/UpdateGlow") != null);
    }

    [Fact]
    public void TheDialogBackgroundIsSizedToTheScreenFromItsFirstSizeOnEveryShow()
    {
        Play.Start();
        UISprite background = Play.Get<UISprite>("UIRoot/Dialogs/Background");
        Play.Line("click UIRoot/Menus/MAIN/FeedBackButton");
        // On the 1280 by 720 screen used by default, the background first shows at 649 by 649.
        Assert.Equal(new[] { 649, 649 }, new[] { background.width, background.height });
        Play.Line("click UIRoot/Dialogs/FeedBack/CloseButton");
        // Resizing the screen between shows makes the second show size the background to 912 by
        // 684. The finally block restores 1280 by 720.
        Screen.width = 912;
        Screen.height = 684;
        try
        {
            Play.Line("click UIRoot/Menus/MAIN/FeedBackButton");
        }
        finally
        {
            Screen.width = 1280;
            Screen.height = 720;
        }
        Assert.Equal(new[] { 912, 684 }, new[] { background.width, background.height });
    }

    [Fact]
    public void TipFadesAndHidesAfterShowTime()
    {
        Play.Start();
        // The object is made inactive before the controller is added, so the label, show time and
        // colour are all set before it is enabled.
        GameObject go = new GameObject("Tip");
        go.SetActive(false);
        TipController tip = go.AddComponent<TipController>();
        tip.Tip = go.AddComponent<UILabel>();
        tip.ShowTime = 2f;
        tip.TipColor = new Color(1f, 0f, 0f);
        go.SetActive(true);

        // After 30 frames the label's alpha is at half while its red channel keeps the TipColor
        // value. Twelve more frames deactivate the object.
        Play.Frames(30);
        Assert.Equal(0.5f, tip.Tip.color.a, 3);
        Assert.Equal(1f, tip.Tip.color.r);
        Play.Frames(12);
        Assert.False(go.activeSelf);
        // Enabling it again starts a fresh run, so one frame later it is still active.
        go.SetActive(true);
        Play.Frames(1);
        Assert.True(go.activeSelf);
    }

    [Fact]
    public void CoresRateTheDeviceForThePlayerCountOnce()
    {
        // currentEPR is reset first so the rating is worked out again. It is taken from the two
        // cores set here when the first level opens.
        int cores = SystemInfo.processorCount;
        SystemInfo.processorCount = 2;
        EquipmentRate.currentEPR = EquipmentRate.EPR.None;
        try
        {
            Play.Start();
            Play.Line("click UIRoot/Menus/MAIN/NormalModeButton");
            Play.Line("click UIRoot/Menus/LEVEL/P/S0/L0");
            // Dropping to one core before the level is opened a second time does not change the
            // rating, so the label still shows 5 as the player count.
            SystemInfo.processorCount = 1;
            Play.Line("click UIRoot/TopBoard/goBackButton");
            Play.Line("click UIRoot/Menus/LEVEL/P/S0/L0");
            Assert.Equal("[A3A3A3]车手数[-] [FFFF00]5[-]", Play.Get<UILabel>("UIRoot/Menus/LEVEL_INFO/LevelInfo/labPlayerNum").text);
        }
        finally
        {
            SystemInfo.processorCount = cores;
            EquipmentRate.currentEPR = EquipmentRate.EPR.None;
        }
    }

    [Fact]
    public void EffectsAreSilentWhileTheDeviceMutesTheGame()
    {
        // Muting is on only while the game starts. Start-up sets GameData.isEffectPaused, which
        // stays true after the flag is cleared.
        ChannelSdk.IsMuteGame = true;
        try
        {
            Play.Start();
        }
        finally
        {
            ChannelSdk.IsMuteGame = false;
        }
        GameObject listener = SoundManager.instance.audioListner.gameObject;

        Assert.True(GameData.isEffectPaused);
        SoundManager.instance.PlayButtonClickEffect();
        SoundManager.instance.PlayGameWinVoices();
        // While effects are paused, neither call adds an AudioSource to the listener. Once
        // unpaused, a click sound does.
        Assert.Null(listener.GetComponent<AudioSource>());
        GameData.isEffectPaused = false;
        SoundManager.instance.PlayButtonClickEffect();
        Assert.NotNull(listener.GetComponent<AudioSource>());
    }

    [Fact]
    public void PlatformCallsReachTheGameAndTheChannel()
    {
        Play.Start();
        // The bundle list reference is kept to check whether a later message replaces it.
        object spree = UI.DynamicSpreeController.instance.spreeDatas;
        // Messages queued for the BillingManager object run over the next frames. DoGetCity splits
        // at @, so 12@34 gives province 12 and city 34.
        EngineHost.SendMessageLater("BillingManager", "DoGetCity", "12@34");
        EngineHost.SendMessageLater("BillingManager", "IsOPPOPlatform", "1");
        EngineHost.SendMessageLater("BillingManager", "SetServiceURL", "http://localhost/game/");
        EngineHost.SendMessageLater("BillingManager", "DoExit", string.Empty);
        Play.Frames(2);

        Assert.Equal(12, UserAllInfo.allInfo.provinceId);
        Assert.Equal(34, UserAllInfo.allInfo.cityId);
        Assert.NotSame(spree, UI.DynamicSpreeController.instance.spreeDatas);
        Assert.True(BillingManager.isOPPO);
        Assert.Equal("http://localhost/game/", Interface.url);
        Assert.True(Play.Shown("UIRoot/Dialogs/Exit"));

        // With isGetLoginData false, the platform messages leave the bundle list as it was, but
        // the city still updates, here to 6.
        Client.ClientLogin.instance.isGetLoginData = false;
        spree = UI.DynamicSpreeController.instance.spreeDatas;
        EngineHost.SendMessageLater("BillingManager", "IsOPPOPlatform", "0");
        EngineHost.SendMessageLater("BillingManager", "DoGetCity", "5@6");
        Play.Frames(2);
        Assert.Same(spree, UI.DynamicSpreeController.instance.spreeDatas);
        Assert.Equal(6, UserAllInfo.allInfo.cityId);
        Assert.False(BillingManager.isOPPO);

        GameObject billing = GameObject.Find("BillingManager");
        // The pause message, the resume message and Application.Quit reach the channel as doPause,
        // doResume and destroy, in that order.
        billing.SendMessage("OnApplicationPause", true);
        billing.SendMessage("OnApplicationPause", false);
        Application.Quit();
        Assert.Equal(new[] { "doPause", "doResume", "destroy" }, ChannelSdk.Calls.FindAll(c => c == "doPause" || c == "doResume" || c == "destroy"));
    }
}
