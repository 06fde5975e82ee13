using System;
using Newtonsoft.Json.Linq;
using UnityEngine;

/// <summary>
/// Client of the game server. Each call sends its request for the player UserAllInfo.allInfo.username
/// names, keeps UserAllInfo.allInfo, GameData's live copies and the saved keys that the scripts
/// re-read (GoldCount, DiamondCount, Prop{i}Count, Weapon{i}Count, Motor{i}HiredTimes) in step with
/// the answer, then calls back. Without a network the callback gets -1 or false and nothing changes.
/// Codes: 10000 done, 10003 exists (CheckUsername: the username is bound to an account; LoginAccount
/// and ThirdLogin: logged in; BindingAccount: the e-mail is already bound), 10005 nickname
/// taken, 10010 no such account, 10011 wrong password, 10019 blocked account, -1 failure (CheckUsername:
/// also no account bound to the username, which AccountLoginController then logs in as a guest).
/// </summary>
public static class Interface
{
    /// <summary>
    /// The service address the platform hands over through BillingManager.SetServiceURL.
    /// </summary>
    public static string url;
    /// <summary>
    /// The server time of the last GetTime; RewardDate reads it.
    /// </summary>
    public static DateTime serverTime = DateTime.Now;

    public static bool isNetworkConnected()
    {
        return BillingManager.isNetworkConnected();
    }

    public static void GetTime(Action<bool> onDone)
    {
        bool isConnected = isNetworkConnected();
        if (isConnected)
        {
            serverTime = GameServer.GetTime();
        }
        onDone(isConnected);
    }

    #region 登陆与账号
    public static void CheckUsername(string username, int channelId, int versionId, Action<int> onDone)
    {
        onDone(isNetworkConnected() ? GameServer.CheckUsername(username, channelId, versionId) : -1);
    }

    public static void LoginAccount(string account, string password, Action<int> onDone)
    {
        onDone(isNetworkConnected() ? GameServer.LoginAccount(account, password) : -1);
    }

    public static void ThirdLogin(int channelId, string uid, Action<int> onDone)
    {
        int code = isNetworkConnected() ? GameServer.ThirdLogin(channelId, uid) : -1;
        if (code == 10003)
        {
            UserAllInfo.allInfo.username = uid;
        }
        onDone(code);
    }

    public static void BindingAccount(string account, string password, Action<int> onDone)
    {
        int code = isNetworkConnected() ? GameServer.BindingAccount(UserAllInfo.allInfo.username, account, password) : -1;
        if (code == 10000)
        {
            UserAllInfo.allInfo.account = account;
            UserAllInfo.allInfo.password = password;
        }
        onDone(code);
    }

    /// <summary>
    /// Logs in by account when one is bound, else by username, and takes the player's record:
    /// UserAllInfo.allInfo and the saved keys are set from it.
    /// </summary>
    public static void Login(Action<int> onDone)
    {
        UserAllInfo info = UserAllInfo.allInfo;
        JObject device = new JObject { { "channelId", info.channelId }, { "versionId", info.versionId }, { "cityId", info.cityId }, { "provinceId", info.provinceId }, { "networkId", info.networkId } };
        JObject data = null;
        int code = isNetworkConnected() ? GameServer.Login(info.username, info.account, info.password, device, out data) : -1;
        if (code == 10000)
        {
            info = UserAllInfo.allInfo = data.ToObject<UserAllInfo>();
            CommonUtil.SetDataInt(GameData.GOLD_COUNT, info.gold, false);
            CommonUtil.SetDataInt(GameData.DIAMOND_COUNT, info.diamond, false);
            for (int i = 0; i < info.propDatas.Length; i++)
            {
                CommonUtil.SetDataInt(GameData.PROP + i + GameData.COUNT, info.propDatas[i].propCount, false);
            }
            for (int i = 0; i < info.weaponDatas.Length; i++)
            {
                CommonUtil.SetDataInt(GameData.WEAPON + i + GameData.COUNT, info.weaponDatas[i].weaponCount, false);
            }
            for (int i = 0; i < info.motorDatas.Length; i++)
            {
                CommonUtil.SetDataInt(GameData.MOTOR + i + GameData.HIRED_TIMES, info.motorDatas[i].hiredTimes, false);
            }
            PlayerPrefs.Save();
            PostKeptResults();
        }
        onDone(code);
    }
    #endregion

    #region 昵称
    public static void GetNickName(bool isShowWaiting, Action<bool> onDone)
    {
        bool isConnected = isNetworkConnected();
        if (isConnected)
        {
            UserAllInfo.allInfo.nickname = GameServer.GetNickName(UserAllInfo.allInfo.username);
        }
        onDone(isConnected);
    }

    /// <summary>
    /// Stores the new nickname and the diamond count after its price; the caller then sets the
    /// nickname, the live diamond count and the saved key.
    /// </summary>
    public static void ChangeNickname(bool isShowWaiting, string nickname, int diamond, Action<int> onDone)
    {
        int code = isNetworkConnected() ? GameServer.ChangeNickname(UserAllInfo.allInfo.username, nickname, diamond) : -1;
        if (code == 10000)
        {
            UserAllInfo.allInfo.diamond = diamond;
        }
        onDone(code);
    }

    public static void GetRandomNickname(Action<int, string> onDone)
    {
        string nickname = null;
        int code = isNetworkConnected() ? GameServer.GetRandomNickname(out nickname) : -1;
        onDone(code, nickname);
    }
    #endregion

    #region 货币、道具、摩托车、关卡、任务和设置
    public static void GoldChange(int gold, bool isShowWaiting = false, Action<bool> onDone = null)
    {
        bool isDone = Send(new JObject { { "gold", gold } });
        if (isDone)
        {
            SetGold(gold);
        }
        Done(onDone, isDone);
    }

    public static void DiamondChange(int diamond, bool isShowWaiting = false, Action<bool> onDone = null)
    {
        bool isDone = Send(new JObject { { "diamond", diamond } });
        if (isDone)
        {
            SetDiamond(diamond);
        }
        Done(onDone, isDone);
    }

    public static void HasRechargeDiamond()
    {
        if (Send(new JObject { { "settingDatas.hasRechargeDiamond", true } }))
        {
            UserAllInfo.allInfo.settingDatas.hasRechargeDiamond = GameData.hasRechargeDiamond = true;
        }
    }

    public static void PropCountChange(int propIndex, int propCount, Action<bool> onDone = null)
    {
        bool isDone = Send(new JObject { { "propDatas[" + propIndex + "].propCount", propCount } });
        if (isDone)
        {
            SetProp(propIndex, propCount);
        }
        Done(onDone, isDone);
    }

    public static void DiamondBuyProp(int propIndex, int propCount, int diamond, Action<bool> onDone)
    {
        bool isDone = Send(new JObject { { "propDatas[" + propIndex + "].propCount", propCount }, { "diamond", diamond } });
        if (isDone)
        {
            SetProp(propIndex, propCount);
            SetDiamond(diamond);
        }
        Done(onDone, isDone);
    }

    public static void MotorUnitLevelUp(int motorIndex, int unitIndex, int unitGrade, int gold, int diamond, Action<bool> onDone)
    {
        bool isDone = Send(new JObject { { "motorDatas[" + motorIndex + "].motorUnits[" + unitIndex + "].unitGrade", unitGrade }, { "gold", gold }, { "diamond", diamond } });
        if (isDone)
        {
            UserAllInfo.allInfo.motorDatas[motorIndex].motorUnits[unitIndex].unitGrade = GameData.motorDatas[motorIndex].motorUnits[unitIndex].unitGrade = unitGrade;
            SetGold(gold);
            SetDiamond(diamond);
        }
        Done(onDone, isDone);
    }

    public static void MotorHired(int gold, int motorIndex, int hiredTimes, Action<bool> onDone)
    {
        bool isDone = Send(new JObject { { "gold", gold }, { "motorDatas[" + motorIndex + "].isHired", true }, { "motorDatas[" + motorIndex + "].hiredTimes", hiredTimes } });
        if (isDone)
        {
            UserAllInfo.allInfo.motorDatas[motorIndex].isHired = GameData.motorDatas[motorIndex].isHired = true;
            UserAllInfo.allInfo.motorDatas[motorIndex].hiredTimes = GameData.motorDatas[motorIndex].hiredTimes = hiredTimes;
            CommonUtil.SetDataInt(GameData.MOTOR + motorIndex + GameData.HIRED_TIMES, hiredTimes);
            SetGold(gold);
        }
        Done(onDone, isDone);
    }

    /// <summary>
    /// Unlocks a level of a season; a newly unlocked level is marked new.
    /// </summary>
    public static void UnlockCheckpoint(int seasonIndex, int levelIndex, int diamond, Action<bool> onDone)
    {
        string level = "seasonDatas[" + seasonIndex + "].levelDatas[" + levelIndex + "]";
        bool isDone = Send(new JObject { { level + ".isLock", false }, { level + ".isNew", true }, { "diamond", diamond } });
        if (isDone)
        {
            UserAllInfo.allInfo.seasonDatas[seasonIndex].levelDatas[levelIndex].isLock = GameData.seasonDatas[seasonIndex].levelDatas[levelIndex].isLock = false;
            UserAllInfo.allInfo.seasonDatas[seasonIndex].levelDatas[levelIndex].isNew = GameData.seasonDatas[seasonIndex].levelDatas[levelIndex].isNew = true;
            SetDiamond(diamond);
        }
        Done(onDone, isDone);
    }

    /// <summary>
    /// Unlocks a season and its first level, marked new.
    /// </summary>
    public static void UnlockSeason(int seasonIndex, int diamond, Action<bool> onDone)
    {
        bool isDone = Send(new JObject { { "seasonDatas[" + seasonIndex + "].isLock", false }, { "seasonDatas[" + seasonIndex + "].levelDatas[0].isLock", false }, { "seasonDatas[" + seasonIndex + "].levelDatas[0].isNew", true }, { "diamond", diamond } });
        if (isDone)
        {
            UserAllInfo.allInfo.seasonDatas[seasonIndex].isLock = GameData.seasonDatas[seasonIndex].isLock = false;
            UserAllInfo.allInfo.seasonDatas[seasonIndex].levelDatas[0].isLock = GameData.seasonDatas[seasonIndex].levelDatas[0].isLock = false;
            UserAllInfo.allInfo.seasonDatas[seasonIndex].levelDatas[0].isNew = GameData.seasonDatas[seasonIndex].levelDatas[0].isNew = true;
            SetDiamond(diamond);
        }
        Done(onDone, isDone);
    }

    public static void MissionChange(int missionIndex, int missionLevel, int exeCount, MissionState state, Action<bool> onDone)
    {
        string mission = "missionDatas[" + missionIndex + "]";
        bool isDone = Send(new JObject { { mission + ".missionLevel", missionLevel }, { mission + ".exeCount", exeCount }, { mission + ".state", (int)state } });
        if (isDone)
        {
            UserAllInfo.allInfo.missionDatas[missionIndex].missionLevel = GameData.missionDatas[missionIndex].missionLevel = missionLevel;
            UserAllInfo.allInfo.missionDatas[missionIndex].exeCount = GameData.missionDatas[missionIndex].exeCount = exeCount;
            UserAllInfo.allInfo.missionDatas[missionIndex].state = GameData.missionDatas[missionIndex].state = state;
        }
        Done(onDone, isDone);
    }

    public static void MissionStateChange(int missionIndex, MissionState state)
    {
        if (Send(new JObject { { "missionDatas[" + missionIndex + "].state", (int)state } }))
        {
            UserAllInfo.allInfo.missionDatas[missionIndex].state = GameData.missionDatas[missionIndex].state = state;
        }
    }

    public static void FirstIntoGameChange(bool isFirstIntoGame, Action<bool> onDone)
    {
        bool isDone = Send(new JObject { { "settingDatas.isFirstIntoGame", isFirstIntoGame } });
        if (isDone)
        {
            UserAllInfo.allInfo.settingDatas.isFirstIntoGame = GameData.isFirstIntoGame = isFirstIntoGame;
        }
        Done(onDone, isDone);
    }

    public static void NeedMenuGuideChange(bool isNeedMenuGuide, Action<bool> onDone)
    {
        bool isDone = Send(new JObject { { "settingDatas.isNeedMenuGuide", isNeedMenuGuide } });
        if (isDone)
        {
            UserAllInfo.allInfo.settingDatas.isNeedMenuGuide = GameData.isNeedMenuGuide = isNeedMenuGuide;
        }
        Done(onDone, isDone);
    }

    public static void NeedUpdateGuideChange(bool isNeedUpdateGuide, Action<bool> onDone)
    {
        bool isDone = Send(new JObject { { "settingDatas.isNeedUpdateGuide", isNeedUpdateGuide } });
        if (isDone)
        {
            UserAllInfo.allInfo.settingDatas.isNeedUpdateGuide = GameData.isNeedUpdateGuide = isNeedUpdateGuide;
        }
        Done(onDone, isDone);
    }

    /// <summary>
    /// Stores what the scripts changed in UserAllInfo themselves (CommonUtil.setLocalRewardByType,
    /// weapon and hire uses, draw times, bundle flags, race results, the garage's shown motor), so that the next login gives it back.
    /// </summary>
    public static void RecordChange()
    {
        UserAllInfo info = UserAllInfo.allInfo;
        Send(new JObject { { "gold", info.gold }, { "diamond", info.diamond }, { "lastGoldLotteryTime", info.lastGoldLotteryTime }, { "lastDiamondLotteryTime", info.lastDiamondLotteryTime },
            { "motorDatas", JArray.FromObject(info.motorDatas) }, { "weaponDatas", JArray.FromObject(info.weaponDatas) }, { "propDatas", JArray.FromObject(info.propDatas) },
            { "seasonDatas", JArray.FromObject(info.seasonDatas) }, { "settingDatas", JObject.FromObject(info.settingDatas) }, { "motorShowIndex", info.motorShowIndex } });
    }
    #endregion

    #region 计费与礼包
    /// <summary>
    /// Tells the server the month card was paid; it starts or lengthens the card and gives the
    /// day's month-card award, so gold, diamonds and isMonthAvailable are taken from its answer.
    /// </summary>
    public static void CheckMonthSpree(bool isAutoBuy, Action<bool> onDone)
    {
        JObject data = isNetworkConnected() ? GameServer.CheckMonthSpree(UserAllInfo.allInfo.username) : null;
        if (data != null)
        {
            SetGold((int)data["gold"]);
            SetDiamond((int)data["diamond"]);
            UserAllInfo.allInfo.isMonthAvailable = (bool)data["isMonthAvailable"];
        }
        Done(onDone, data != null);
    }

    public static void QueryOrder(string orderId, bool isShowWaiting, Action<int> onDone)
    {
        onDone(isNetworkConnected() ? GameServer.QueryOrder(orderId) : -1);
    }

    /// <summary>
    /// The bundle list ("spree") and the bundles of each show point ("show").
    /// </summary>
    public static void GetSpreeInfo(Action<bool, JObject> onDone)
    {
        bool isConnected = isNetworkConnected();
        onDone(isConnected, isConnected ? GameServer.GetSpreeInfo(UserAllInfo.allInfo.username) : null);
    }
    #endregion

    #region 赛事与多人对战
    /// <summary>
    /// The running competitions with the player's standing, and the player's contact for prizes,
    /// into CompetitionController.
    /// </summary>
    public static void GetCompetitionInfo(bool isShowWaiting, Action<bool> onDone)
    {
        PostKeptResults();
        JObject data = isNetworkConnected() ? GameServer.GetCompetitionInfo(UserAllInfo.allInfo.username) : null;
        if (data != null)
        {
            CompetitionController.instance.competitions = data["competitions"].ToObject<CompetitionDatas[]>();
            CompetitionController.instance.telAndAddress = data["telAndAddress"].ToObject<CompetitionController.TelAndAddress>();
        }
        Done(onDone, data != null);
    }

    public static void GetMyRanking(bool isShowWaiting, CompetitionDatas comp, Action<bool> onDone)
    {
        JObject data = isNetworkConnected() ? GameServer.GetMyRanking(UserAllInfo.allInfo.username, comp.actId) : null;
        if (data != null)
        {
            comp.playerRanking = (int)data["playerRanking"];
            comp.recordTime = (float)data["recordTime"];
            comp.isFirst = (int)data["isFirst"];
            CompetitionController.instance.compResults = data["results"].ToObject<CompetitionController.CompResult[]>();
            CompetitionController.instance.hasPlayersRanking = CompetitionController.instance.compResults.Length > 0;
        }
        Done(onDone, data != null);
    }

    /// <summary>
    /// A competition race's time with the motor that ran it; the server keeps the player's best. It is kept in the
    /// saved data until sent: without a network (GameData.IsNeedPost) it goes with the next login or competitions request.
    /// </summary>
    public static void PostCompResult(int actId, int motorId, float recordTime)
    {
        JArray kept = JArray.Parse(CommonUtil.GetDataString(GameData.COMP, "[]"));
        kept.Add(new JObject { { "actId", actId }, { "motorId", motorId }, { "recordTime", recordTime } });
        CommonUtil.SetDataString(GameData.COMP, kept.ToString());
        PostKeptResults();
    }

    static void PostKeptResults()
    {
        JArray kept = JArray.Parse(CommonUtil.GetDataString(GameData.COMP, "[]"));
        GameData.IsNeedPost = kept.Count > 0 && !isNetworkConnected();
        if (kept.Count > 0 && !GameData.IsNeedPost)
        {
            GameServer.PostCompResults(UserAllInfo.allInfo.username, kept);
            CommonUtil.SetDataString(GameData.COMP, "[]");
        }
    }

    /// <summary>
    /// The finished competitions the player placed in, with their rewards, into CompetitionController.
    /// </summary>
    public static void GetCompetitionReward(bool isShowWaiting, Action<bool> onDone)
    {
        JArray data = isNetworkConnected() ? GameServer.GetCompetitionReward(UserAllInfo.allInfo.username) : null;
        if (data != null)
        {
            CompetitionController.instance.finishedCompetitions = data.ToObject<FinishedCompetition[]>();
        }
        Done(onDone, data != null);
    }

    /// <summary>
    /// Claims the rewards of a finished competition (rewardInfo[0] is its actId) on the server;
    /// false when they were already claimed. The caller grants them locally.
    /// </summary>
    public static void GetAward(bool isShowWaiting, CalculatedRewardInfo info, Action<bool> onDone)
    {
        onDone(isNetworkConnected() && GameServer.GetAward(UserAllInfo.allInfo.username, info.rewardInfo[0]));
    }

    public static void PostTelAndAddress(bool isShowWaiting, string phone, string address, string qq, Action<bool> onDone)
    {
        JObject data = isNetworkConnected() ? GameServer.PostTelAndAddress(UserAllInfo.allInfo.username, phone, address, qq) : null;
        if (data != null)
        {
            CompetitionController.instance.telAndAddress = data.ToObject<CompetitionController.TelAndAddress>();
        }
        Done(onDone, data != null);
    }

    /// <summary>
    /// The rewards per place of the classic (0) and knockout (1) multiplayer modes, into
    /// MuiltyplayerController.RewardInfo.
    /// </summary>
    public static void GetMultiRewardInfo(bool isShowWaiting, Action<bool> onDone)
    {
        bool isConnected = isNetworkConnected();
        if (isConnected)
        {
            UI.MuiltyplayerController.instance.RewardInfo = GameServer.GetMultiRewardInfo().ToObject<MultiRewardInfo[]>();
        }
        onDone(isConnected);
    }
    #endregion

    private static bool Send(JObject changes)
    {
        return isNetworkConnected() && GameServer.Change(UserAllInfo.allInfo.username, changes) == 10000;
    }

    private static void Done(Action<bool> onDone, bool isDone)
    {
        if (onDone != null)
        {
            onDone(isDone);
        }
    }

    private static void SetGold(int gold)
    {
        UserAllInfo.allInfo.gold = GameData.goldCount = gold;
        CommonUtil.SetDataInt(GameData.GOLD_COUNT, gold);
    }

    private static void SetDiamond(int diamond)
    {
        UserAllInfo.allInfo.diamond = GameData.diamondCount = diamond;
        CommonUtil.SetDataInt(GameData.DIAMOND_COUNT, diamond);
    }

    private static void SetProp(int propIndex, int propCount)
    {
        UserAllInfo.allInfo.propDatas[propIndex].propCount = GameData.propDatas[propIndex].propCount = propCount;
        CommonUtil.SetDataInt(GameData.PROP + propIndex + GameData.COUNT, propCount);
    }
}
