// Stand-in for the channel SDK behind AndroidJavaClass("com.mogoomobile.billing.BillingManager"): the
// device platform's billing, ads and sign-in. Not rebuilt: a plain replacement that answers each CallStatic
// name BillingManager uses. Device values are the static settings below. Billing answers unpaid: doBilling
// and doMonthBilling ask for the wait dialog, then call back DoFail; only a test that sets PayAnswer gets
// DoSuccess / DoMonthSuccess (and the game server learns the order was paid). Sign-in (IsComing) calls back
// the method it is given with SignInAnswer ("0": not signed in through the channel). A video ad calls back
// DoViewVideoAds. Every call is kept in Calls; the other platform calls (ads, more games, exit, pause,
// review, logging) change nothing else. The host registers CallStatic for the Java class name.
using System.Collections.Generic;
using UnityEngine;

public static class ChannelSdk
{
    public static string UID = string.Empty;
    public static int ChannelId = 5;
    public static int VersionId = 42;
    public static int CityId = 999999;
    public static int ProvinceId = 999998;
    public static int NetworkId = 1;
    public static string VersionCode = "v1.01";
    public static string TitleName = "王者极速摩托";
    public static string TalkingDataAppId = "YOUR_TALKINGDATA_APP_ID";
    public static string TalkingDataChannelId = "AppStore";
    public static bool NetworkConnected = true;
    public static bool IsThirdLogin = false;
    public static bool IsMuteGame = false;
    public static int MaskMuityplayer = 0;
    public static bool HasVideoAds = true;
    public static bool ShowVersion = true;
    public static bool ShowAbout = true;
    public static int MoreGameControl = 1;
    public static string SignInAnswer = "0";
    // Billing answers paid only when a test sets this.
    public static bool PayAnswer = false;
    // Every call, as the method name followed by its arguments.
    public static List<string> Calls = new List<string>();

    public static object CallStatic(string method, object[] args)
    {
        Calls.Add(method + (args.Length > 0 ? " " + string.Join(" ", args) : string.Empty));
        switch (method)
        {
            case "getUID": return UID;
            case "channelId": return ChannelId;
            case "versionId": return VersionId;
            case "cityId": return CityId;
            case "provinceId": return ProvinceId;
            case "networkID": return NetworkId;
            case "versionCode": return VersionCode;
            case "titleName": return TitleName;
            case "getTalkingDataAppID": return TalkingDataAppId;
            case "getTalkingDataChannelID": return TalkingDataChannelId;
            case "isNetworkConnected": return NetworkConnected;
            case "isThirdLogin": return IsThirdLogin;
            case "isMuteGame":
            case "muteGame": return IsMuteGame;
            case "isMaskMuityplayer": return MaskMuityplayer;
            case "isShowVideoAds":
            case "hasVideoAdsCache": return HasVideoAds;
            case "IsShowVersion": return ShowVersion;
            case "IsShowAbout":
            case "AboutTxt": return ShowAbout;
            case "MoreGameClientControl": return MoreGameControl;
            case "doBilling":
            case "doMonthBilling":
                if (PayAnswer)
                {
                    GameServer.OrderPaid((string)args[1]);
                }
                EngineHost.SendMessageLater("BillingManager", !PayAnswer ? "DoFail" : method == "doBilling" ? "DoSuccess" : "DoMonthSuccess", string.Empty);
                return true;
            case "IsComing":
                EngineHost.SendMessageLater("BillingManager", (string)args[0], SignInAnswer);
                return null;
            case "thirdLogin":
                EngineHost.SendMessageLater("AccountLoginController", "ThirdLogin", UID);
                return null;
            case "showVideoAds":
                if (HasVideoAds)
                {
                    EngineHost.SendMessageLater("BillingManager", "DoViewVideoAds", string.Empty);
                }
                return null;
        }
        return null;
    }
}
