// Stand-in for the channel SDK behind AndroidJavaClass("com.mogoomobile.billing.BillingManager"): the
// device platform's billing, ads and sign-in. Not rebuilt: a plain replacement that answers the CallStatic
// names BillingManager's called methods use; the device values are written in the answers, and a call it
// does not answer gets nothing (false, 0). Billing answers unpaid: doBilling and doMonthBilling ask for
// the wait dialog, then call back DoFail; only a test that sets PayAnswer gets DoSuccess / DoMonthSuccess
// (and the game server learns the order was paid). Sign-in (IsComing) calls back the method it is given
// with SignInAnswer ("0": not signed in through the channel). A video ad calls back DoViewVideoAds;
// exitGame calls back DoExit, and doExitGame quits the game. Every call is kept in Calls. The host
// registers CallStatic for the Java class name.
using System.Collections.Generic;
using UnityEngine;

public static class ChannelSdk
{
    public static bool NetworkConnected = true;
    public static bool IsMuteGame = false;
    public static int MaskMuityplayer = 0;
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
            case "getUID": return string.Empty;
            case "channelId": return 5;
            case "versionId": return 42;
            case "cityId": return 999999;
            case "provinceId": return 999998;
            case "networkID": return 1;
            case "versionCode": return "v1.01";
            case "getTalkingDataAppID": return "YOUR_TALKINGDATA_APP_ID";
            case "getTalkingDataChannelID": return "AppStore";
            // GAME_NETWORK_OFF=N: the device loses its network N frames into the run (0: it starts offline).
            case "isNetworkConnected": return NetworkConnected && !(int.TryParse(System.Environment.GetEnvironmentVariable("GAME_NETWORK_OFF"), out int off) && Time.frameCount >= off);
            case "isMuteGame":
            case "muteGame": return IsMuteGame;
            case "isMaskMuityplayer": return MaskMuityplayer;
            case "hasVideoAdsCache":
            case "IsShowVersion": return true;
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
            case "showVideoAds":
                EngineHost.SendMessageLater("BillingManager", "DoViewVideoAds", string.Empty);
                return null;
            case "exitGame":
                EngineHost.SendMessageLater("BillingManager", "DoExit", string.Empty);
                return null;
            case "doExitGame":
                BillingManager.UnityExitGame();
                return null;
        }
        return null;
    }
}
