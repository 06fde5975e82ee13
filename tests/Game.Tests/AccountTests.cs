/*
 * Drives the account flows by scripting clicks and typing through Play, then checks labels, shown
 * objects, saved prefs and server data. The helpers build on the path constants. Bind and LogIn
 * fill a dialog's fields and then click its button. ChangeName types into the user center's
 * nickname form and clicks it, and Error reads that form's error label. Every test begins with
 * Play.Start. Tests that need a cold launch go through RestartAtLogin or Play.Restart, and
 * server-side records are edited with Play.Server or GameServer calls before the UI is driven.
 */
using System.IO;
using UI;
using UnityEngine;
using Xunit;

/// <summary>
/// Account binding and login dialogs, nickname and avatar.
/// </summary>
public class AccountTests
{
    const string Login = "ClientLogin/AccountLoginController";
    const string Binding = Login + "/BindingDialog";
    const string Center = "UIRoot/Menus/USER_CENTER";
    /// <summary>
    /// The nickname form hangs under this button: its input is the nickName child and its error
    /// label is labError, so ChangeName and Error both start from this path.
    /// </summary>
    const string Name = Center + "/NickNameOKButton";

    /// <summary>
    /// The confirm value is typed separately so a test can make it differ from the password and
    /// reach the mismatch message.
    /// </summary>
    static void Bind(string account, string password, string confirm)
    {
        Play.Line("type " + Binding + "/Account " + account);
        Play.Line("type " + Binding + "/Password " + password);
        Play.Line("type " + Binding + "/ConfirmPassword " + confirm);
        Play.Line("click " + Binding + "/OKButton");
    }

    static void LogIn(string account, string password)
    {
        Play.Line("type " + Login + "/LoginDialog/Account " + account);
        Play.Line("type " + Login + "/LoginDialog/Password " + password);
        Play.Line("click " + Login + "/LoginDialog/LoginButton");
    }

    /// <summary>
    /// Unlike the bare Play.Restart, this passes null and false and then lets 40 frames run;
    /// afterwards the tests expect login-side objects, the binding tip or the block tip, to be
    /// present.
    /// </summary>
    static void RestartAtLogin()
    {
        Play.Restart(null, false);
        Play.Frames(40);
    }

    static void ChangeName(string name)
    {
        Play.Line("type " + Name + "/nickName " + name);
        Play.Line("click " + Name);
    }

    /// <summary>
    /// Returns an empty string when the form has nothing to report, which the random-nickname test
    /// relies on.
    /// </summary>
    static string Error()
    {
        return Play.Get<UILabel>(Name + "/labError").text;
    }

    [Fact]
    public void ABoundAccountLogsInFromTheLoginDialogThenByItselfUnlessBlocked()
    {
        Play.Start();
        Play.Line("click UIRoot/TopBoard/goUserInfo");
        Play.Line("click " + Center + "/BindingButton");
        Bind("rider@example.com", "secret1", "secret1");
        Assert.True(Play.Shown(Login + "/BindingSuccessDialog"));
        Play.Line("click " + Login + "/BindingSuccessDialog/LoginButton");
        Assert.False(Play.Shown(Login + "/BindingSuccessDialog"));
        Play.Line("click " + Center + "/LogoutButton");
        Play.Frames(40);
        Assert.True(Play.Shown(Login + "/LoginDialog"));
        // Logging out also clears the saved auto-login flag; the default of true means a missing
        // key would fail this check.
        Assert.False(CommonUtil.GetDataBool("UserAllDataAutoLogin", true));

        // Deleting the prefs file means the restart cannot find the locally saved account, so the
        // login screen offers the binding tip.
        File.Delete(PlayerPrefs.FilePath);
        RestartAtLogin();
        Play.Line("click " + Login + "/BindingAccountTip/LoginButton");
        UILabel tips = Play.Get<UILabel>(Login + "/LoginDialog/TipsLabel");
        // An empty password yields the empty-field message, not the wrong-password one; that is
        // why the wrong password is tried only afterwards.
        LogIn("rider@example.com", string.Empty);
        Assert.Equal("邮箱账号或密码不能为空！", tips.text);
        LogIn("rider@example.com", "wrong12");
        Assert.Equal("邮箱账号或密码错误，请重新输入！", tips.text);
        LogIn("rider@example.com", "secret1");
        Play.Frames(100, () => MenuUIManager.isLoadUIFinished);
        Assert.True(MenuUIManager.isLoadUIFinished);
        // A plain restart after a successful login must come back with the bound account still
        // loaded.
        Play.Restart();
        Assert.Equal("rider@example.com", UserAllInfo.allInfo.account);

        // The block flag is set on the server record keyed by this device's identifier; after the
        // restart the block tip appears and the menus never finish loading.
        Play.Server(db => db["users"][SystemInfo.deviceUniqueIdentifier]["isBlocked"] = true);
        RestartAtLogin();
        Assert.True(Play.Shown(Login + "/BlockTip"));
        Assert.Equal("您的账号已被封停，如有疑问请联系客服。", Play.Get<UILabel>(Login + "/BlockTip/labTip").text);
        Assert.False(MenuUIManager.isLoadUIFinished);
    }

    [Fact]
    public void BindingChecksEachFieldAndRefusesAnEmailOfAnotherAccount()
    {
        Play.Start();
        // Registers the email to another device first, so the last attempt below collides with an
        // existing binding.
        GameServer.BindingAccount("another-device", "taken@example.com", "x");
        Play.Line("click UIRoot/TopBoard/goUserInfo");
        Play.Line("click " + Center + "/BindingButton");
        UILabel tips = Play.Get<UILabel>(Binding + "/TipsLabel");

        // The attempts trip, in order, an empty account, an address without "@", a three-character
        // password, a mismatched confirmation and the taken email; each later case is valid on
        // every earlier check.
        Bind(string.Empty, "secret1", "secret1");
        Assert.Equal("邮箱账号或密码不能为空！", tips.text);
        Bind("rider.example.com", "secret1", "secret1");
        Assert.Equal("邮箱账号格式错误，请重新填写！", tips.text);
        Bind("rider@example.com", "abc", "abc");
        Assert.Equal("密码长度不符合要求！", tips.text);
        Bind("rider@example.com", "secret1", "secret2");
        Assert.Equal("两次输入的密码不相同，请重新输入！", tips.text);
        Bind("taken@example.com", "secret1", "secret1");
        Assert.Equal("该邮箱账号已被注册，请重新输入！", tips.text);
        // No refused attempt binds anything, and the dialog stays open for another try.
        Assert.Equal(string.Empty, UserAllInfo.allInfo.account);
        Assert.True(Play.Shown(Binding));
    }

    [Fact]
    public void LogoutClearsMenusAndDialogsAndStartsAgain()
    {
        Play.Start();
        Play.Line("click UIRoot/Menus/MAIN/FeedBackButton");
        Play.Line("click UIRoot/TopBoard/goUserInfo");
        // Reset before logging out so the wait below lasts until the menus reload, instead of
        // passing at once on the flag left from Play.Start.
        MenuUIManager.isLoadUIFinished = false;
        Play.Line("click " + Center + "/LogoutButton");
        Play.Frames(100, () => MenuUIManager.isLoadUIFinished);

        Assert.True(Play.Shown("UIRoot/Menus/MAIN"));
        Assert.False(Play.Shown(Center));
        Assert.False(Play.Shown("UIRoot/Dialogs/FeedBack"));
        Assert.Equal(MenuType.MAIN, MenuRootController.instance.currentType());
    }

    [Fact]
    public void RepeatLoginShowsItsDialogOnce()
    {
        Play.Start();
        // The second call, made after the dialog has been closed, must not open it again.
        AccountLoginController.instance.RepeatLogin();
        Assert.True(Play.Shown("UIRoot/Dialogs/RepeatLoginDialog"));
        DialogRootController.instance.CloseDialog();
        AccountLoginController.instance.RepeatLogin();
        Assert.False(Play.Shown("UIRoot/Dialogs/RepeatLoginDialog"));
    }

    [Fact]
    public void FirstNicknameIsFreeALaterOnePaysItsPrice()
    {
        Play.Start();
        Play.Line("click UIRoot/TopBoard/goUserInfo");
        ChangeName("飞侠");
        Assert.Equal("飞侠", UserAllInfo.allInfo.nickname);
        Assert.Equal("飞侠", CommonUtil.GetDataString(GameData.NICKNAME, string.Empty));
        Assert.Equal("飞侠", GameServer.GetNickName(UserAllInfo.allInfo.username));
        // The first nickname costs nothing: the balance is still 20.
        Assert.Equal(20, GameData.diamondCount);

        ChangeName("车神");
        // A second change asks for confirmation at a price of 10. Closing the dialog charges
        // nothing, and confirming moves the balance from 20 to 10 in memory, in prefs and in the
        // user info alike.
        Assert.Equal("10", Play.Get<UILabel>("UIRoot/Dialogs/ChangeNicknameConfirm/labCount").text);
        Play.Line("click UIRoot/Dialogs/ChangeNicknameConfirm/CloseButton");
        Assert.False(Play.Shown("UIRoot/Dialogs/ChangeNicknameConfirm"));
        Assert.Equal(20, GameData.diamondCount);
        ChangeName("车神");
        Play.Line("click UIRoot/Dialogs/ChangeNicknameConfirm/ChangeName");
        Assert.Equal("车神", UserAllInfo.allInfo.nickname);
        Assert.Equal(10, GameData.diamondCount);
        Assert.Equal(10, CommonUtil.GetDataInt(GameData.DIAMOND_COUNT, 0));
        Assert.Equal(10, UserAllInfo.allInfo.diamond);
    }

    [Fact]
    public void NicknameRefusesBadNamesOfflineTakenAndShortDiamonds()
    {
        Play.Start();
        // Gives this name to another device so the check against taken names has something to hit.
        GameServer.ChangeNickname("another-device", "车神王", 20);
        Play.Line("click UIRoot/TopBoard/goUserInfo");
        // Rejections are tried in turn: one character is shorter than the stated 2 to 8, then a
        // sensitive word, then no network, then a taken name. None of them sets a nickname.
        ChangeName("a");
        Assert.Equal("昵称错误，请重新输入！\n注意：昵称长度为2-8个字符！", Error());
        ChangeName("小shit车");
        Assert.Equal("昵称中存在敏感字符，请重新输入！", Error());
        ChannelSdk.NetworkConnected = false;
        ChangeName("飞侠");
        Assert.True(Play.Shown("UIRoot/Dialogs/NoConnection"));
        ChannelSdk.NetworkConnected = true;
        Play.Line("click UIRoot/Dialogs/NoConnection/OKButton");
        ChangeName("车神王");
        Assert.Equal("已经存在的昵称，请重新输入！", Error());
        Assert.Equal(string.Empty, UserAllInfo.allInfo.nickname);

        // The first call sets the name for free; sending the same name again is refused as
        // unchanged.
        ChangeName("飞侠");
        ChangeName("飞侠");
        Assert.Equal("昵称未修改，请输入与当前不同的昵称！", Error());
        // The final assertion shows a balance of 5, below the price of 10, so confirming opens the
        // deficiency dialog and leaves both the name and the diamonds as they were.
        Interface.DiamondChange(5);
        ChangeName("车神");
        Play.Line("click UIRoot/Dialogs/ChangeNicknameConfirm/ChangeName");
        Assert.True(Play.Shown("UIRoot/Dialogs/DiamondDeficiency"));
        Assert.Equal("飞侠", UserAllInfo.allInfo.nickname);
        Assert.Equal(5, GameData.diamondCount);
    }

    [Fact]
    public void RandomNicknameFillsTheFieldOrSaysItFailed()
    {
        Play.Start();
        Play.Line("click UIRoot/TopBoard/goUserInfo");
        Play.Line("click " + Center + "/RandomButton");
        // An online random request fills the input and leaves the error label empty; offline it
        // writes the failure message instead.
        Assert.NotEqual(string.Empty, Play.Get<UIInput>(Name + "/nickName").value);
        Assert.Equal(string.Empty, Error());

        ChannelSdk.NetworkConnected = false;
        Play.Line("click " + Center + "/RandomButton");
        Assert.Equal("昵称获取失败啦，就输入一个呗！", Error());
    }

    [Fact]
    public void AvatarClickSelectsItAndMovesTheTag()
    {
        Play.Start();
        Play.Line("click UIRoot/TopBoard/goUserInfo");
        // The selection tag starts on the first avatar and moves with each click.
        Assert.True(Play.Shown(Center + "/Head0/goSelectedTag"));
        Play.Line("click " + Center + "/Head2");
        Assert.Equal(2, UserAllInfo.allInfo.iconID);
        Assert.True(Play.Shown(Center + "/Head2/goSelectedTag"));
        Assert.False(Play.Shown(Center + "/Head0/goSelectedTag"));
    }

    /// <summary>
    /// The multiplayer button's nickname dialog has a form of its own; the confirm dialog must change the name typed
    /// in the user center's form.
    /// </summary>
    [Fact]
    public void ConfirmDialogChangesTheNameOfTheFormThatAskedForIt()
    {
        Play.Start();
        Play.Line("click UIRoot/TopBoard/goUserInfo");
        Play.Line("click UIRoot/TopBoard/goBackButton");
        Play.Line("click UIRoot/Menus/MAIN/MuityplayerButton");
        // Setting a first name through the multiplayer dialog uses up the free change, so the user
        // center's change below costs 10 and the balance ends at 10.
        Play.Line("type UIRoot/Dialogs/EditUserNickname/NickNameOKButton/nickName 第一名");
        Play.Line("click UIRoot/Dialogs/EditUserNickname/NickNameOKButton");
        Play.Line("click UIRoot/TopBoard/goUserInfo");
        ChangeName("第二名");
        Play.Line("click UIRoot/Dialogs/ChangeNicknameConfirm/ChangeName");
        Assert.Equal("第二名", UserAllInfo.allInfo.nickname);
        Assert.Equal(10, GameData.diamondCount);
    }
}
