// Stand-in for the game's own server, the one behind Interface. A game server is not rebuilt: this is a
// plain in-process replacement that lets the client run. It keeps every account's record (what
// UserAllInfo holds, plus the bound e-mail and password, a blocked flag, the month card, the contact for
// prizes and the claimed competition awards) in GameServer.json beside the PlayerPrefs file, looked up by
// username or by bound e-mail, and answers each request from those records and its own small data:
// bundles and their show points, weekly competitions with a few rival results, multiplayer rewards per
// place and nickname parts. Codes: 10000 done, 10003 exists (or logged in), 10004 order not paid,
// 10005 nickname taken, 10010 no such account, 10011 wrong password, 10019 blocked, -1 failure (and, for
// CheckUsername, no account bound to the username: the client then logs in as that username).
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using UnityEngine;

public static class GameServer
{
    // Bundle types are SpreeCostType names; award items and competition awards use CommonUtil's reward
    // numbering (0 gold, 1 diamonds, 2-7 and 13 props, 8-10 weapons, 11 a motor by id, 12 seasons).
    static readonly JObject Data = JObject.Parse(@"{
        spree: [
            { id: 101, sort: 1, name: '首充礼包', icon: 'Icon_Top_Spree', award: [[1, 60], [0, 5000], [2, 3]], hot: 1, buy_more: 0, type: 'FirstSpree', price: '600' },
            { id: 102, sort: 2, name: '超值礼包', icon: 'Icon_Top_Spree', award: [[1, 200], [0, 20000], [5, 5]], hot: 0, buy_more: 1, type: 'RMBBuy', price: 'SP102,2000' },
            { id: 103, sort: 3, name: '法拉利礼包', icon: 'Icon_Top_Spree', award: [[11, 9], [1, 50]], hot: 1, buy_more: 0, type: 'RMBBuy', price: 'SP103,2900' },
            { id: 104, sort: 4, name: '月卡', icon: 'Icon_Top_Spree', award: [[1, 30]], hot: 0, buy_more: 1, type: 'MonthSpree', price: 'SP104,3000' },
            { id: 105, sort: 5, name: '免费礼包', icon: 'Icon_Top_Spree', award: [[0, 1000]], hot: 0, buy_more: 0, type: 'FreeSpree', price: '0' },
            { id: 106, sort: 6, name: '道具礼包', icon: 'Icon_Top_Spree', award: [[2, 5], [5, 5]], hot: 0, buy_more: 1, type: 'DiamondBuy', price: '5000' }
        ],
        show: [[101, 102], [103, 102], [105, 102], [102, 106], [106, 102], [105, 102]],
        competitions: [
            { id: 1, actName: '周末经典赛', actMap: 1, actModel: 0, limits: 'D', award: [
                { ranking: 0, condition: 0, timebefore: '0', awardtype: 0, awardcount: 500 },
                { ranking: 0, condition: 1, timebefore: '0', awardtype: 1, awardcount: 10 },
                { ranking: 0, condition: 2, timebefore: '150', awardtype: 2, awardcount: 2 },
                { ranking: 1, condition: 0, timebefore: '0', awardtype: 1, awardcount: 50 },
                { ranking: 3, condition: 0, timebefore: '0', awardtype: 0, awardcount: 3000 },
                { ranking: 10, condition: 0, timebefore: '0', awardtype: 5, awardcount: 3 } ] },
            { id: 2, actName: '围栏挑战赛', actMap: 3, actModel: 1, limits: '-1', award: [
                { ranking: 0, condition: 0, timebefore: '0', awardtype: 0, awardcount: 800 },
                { ranking: 0, condition: 2, timebefore: '130', awardtype: 10, awardcount: 3 },
                { ranking: 1, condition: 0, timebefore: '0', awardtype: 11, awardcount: 9 },
                { ranking: 3, condition: 0, timebefore: '0', awardtype: 12, awardcount: 3 },
                { ranking: 5, condition: 0, timebefore: '0', awardtype: 1, awardcount: 20 } ] }
        ],
        multiRewards: [
            [[[0, 800], [1, 5]], [[0, 600], [1, 2]], [[0, 400]], [[0, 300]], [[0, 200]], [[0, 100]]],
            [[[0, 1000], [1, 8]], [[0, 700], [1, 3]], [[0, 500]], [[0, 300]], [[0, 200]], [[0, 100]]]
        ],
        names: [['飞驰的', '狂野的', '闪电', '极速', '暴走的', '无敌'], ['骑士', '车神', '少年', '猎豹', '雄鹰', '小子']]
    }");

    // Competitions run from Monday to Monday; an edition's actId is the competition id * 10000 + the week.
    static readonly DateTime FirstMonday = new DateTime(2001, 1, 1);
    static readonly int[] PropOfReward = { -1, -1, 6, 1, 2, 3, 4, 5, -1, -1, -1, -1, -1, 7 };
    static readonly int[] WeaponOfReward = { -1, -1, -1, -1, -1, -1, -1, -1, 3, 2, 1, -1, -1, -1 };
    static readonly System.Random random = new System.Random();

    public static DateTime GetTime()
    {
        return DateTime.Now;
    }

    public static int CheckUsername(string username, int channelId, int versionId)
    {
        JObject db = Load();
        JObject rec = User(db, username);
        rec["channelId"] = channelId;
        rec["versionId"] = versionId;
        Save(db);
        return (string)rec["account"] == string.Empty ? -1 : 10003;
    }

    public static int LoginAccount(string account, string password)
    {
        return Check(ByAccount(Load(), account), password);
    }

    public static int ThirdLogin(int channelId, string uid)
    {
        JObject db = Load();
        JObject rec = User(db, uid);
        rec["channelId"] = channelId;
        Save(db);
        return (bool)rec["isBlocked"] ? 10019 : 10003;
    }

    public static int BindingAccount(string username, string account, string password)
    {
        JObject db = Load();
        if (Users(db).Any(r => (string)r["account"] == account))
        {
            return 10003;
        }
        JObject rec = User(db, username);
        rec["account"] = account;
        rec["password"] = password;
        Save(db);
        return 10000;
    }

    /// <summary>
    /// By account when one is given, else by username (a new username gets a new record). Gives the
    /// record, with isMonthAvailable, after taking the device values and giving the day's month-card award.
    /// </summary>
    public static int Login(string username, string account, string password, JObject device, out JObject data)
    {
        data = null;
        JObject db = Load();
        JObject rec = string.IsNullOrEmpty(account) ? User(db, username) : ByAccount(db, account);
        int code = Check(rec, string.IsNullOrEmpty(account) ? (string)rec["password"] : password);
        if (code != 10003)
        {
            return code;
        }
        rec.Merge(device);
        rec["loginTime"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        MonthGift(rec);
        Save(db);
        data = Reply(rec);
        return 10000;
    }

    /// <summary>
    /// Stores the changed fields of the player's record; each name is a path in the record such as
    /// "gold" or "seasonDatas[1].levelDatas[0].isLock".
    /// </summary>
    public static int Change(string username, JObject changes)
    {
        JObject db = Load();
        JObject rec = User(db, username);
        foreach (JProperty change in changes.Properties())
        {
            rec.SelectToken(change.Name).Replace(change.Value);
        }
        Save(db);
        return 10000;
    }

    public static string GetNickName(string username)
    {
        return (string)User(Load(), username)["nickname"];
    }

    public static int ChangeNickname(string username, string nickname, int diamond)
    {
        JObject db = Load();
        if (Users(db).Any(r => (string)r["nickname"] == nickname && (string)r["username"] != username))
        {
            return 10005;
        }
        JObject rec = User(db, username);
        rec["nickname"] = nickname;
        rec["diamond"] = diamond;
        Save(db);
        return 10000;
    }

    public static int GetRandomNickname(out string nickname)
    {
        string[] taken = Users(Load()).Select(r => (string)r["nickname"]).ToArray();
        string[] free = Names().Except(taken).ToArray();
        nickname = free.Length > 0 ? free[random.Next(free.Length)] : null;
        return free.Length > 0 ? 10000 : -1;
    }

    /// <summary>
    /// Called by the channel's side when it took a payment; QueryOrder then answers paid.
    /// </summary>
    public static void OrderPaid(string orderId)
    {
        JObject db = Load();
        ((JArray)db["orders"]).Add(orderId);
        Save(db);
    }

    public static int QueryOrder(string orderId)
    {
        return Load()["orders"].Any(o => (string)o == orderId) ? 10000 : 10004;
    }

    /// <summary>
    /// Starts the month card, or adds 30 days to a running one, and gives today's award.
    /// </summary>
    public static JObject CheckMonthSpree(string username)
    {
        JObject db = Load();
        JObject rec = User(db, username);
        rec["monthEnd"] = Math.Max((long)rec["monthEnd"], DateTime.Now.Ticks) + TimeSpan.FromDays(30).Ticks;
        MonthGift(rec);
        Save(db);
        return Reply(rec);
    }

    /// <summary>
    /// The bundles with their types as SpreeCostType numbers (the month card marked received while
    /// it runs) and the two bundles of each show point.
    /// </summary>
    public static JObject GetSpreeInfo(string username)
    {
        bool isMonthRunning = (long)User(Load(), username)["monthEnd"] > DateTime.Now.Ticks;
        JArray spree = new JArray();
        foreach (JObject item in Data["spree"])
        {
            JObject answer = (JObject)item.DeepClone();
            answer["type"] = (int)Enum.Parse(typeof(SpreeCostType), (string)item["type"]);
            answer["receive"] = (string)item["type"] == "MonthSpree" && isMonthRunning ? 1 : 0;
            spree.Add(answer);
        }
        return new JObject { { "spree", spree }, { "show", Data["show"] } };
    }

    public static JObject GetCompetitionInfo(string username)
    {
        JObject db = Load();
        JObject rec = User(db, username);
        int week = Week();
        JArray competitions = new JArray(Data["competitions"].Select(t => Competition(db, (JObject)t, week, username)));
        Save(db);
        return new JObject { { "competitions", competitions }, { "telAndAddress", TelAndAddress(rec) } };
    }

    /// <summary>
    /// A competition edition with its results in time order ("results", each with its ranking) and
    /// the player's ranking (0 if none), record time and first place.
    /// </summary>
    public static JObject GetMyRanking(string username, int actId)
    {
        JObject db = Load();
        JObject comp = Competition(db, Template(actId), actId % 10000, username);
        Save(db);
        return comp;
    }

    /// <summary>
    /// The player's competition results (actId, motorId, recordTime): an edition keeps the player's best time, with
    /// the motor that ran it and the player's nickname.
    /// </summary>
    public static void PostCompResults(string username, JArray results)
    {
        JObject db = Load();
        JObject rec = User(db, username);
        foreach (JToken result in results)
        {
            int actId = (int)result["actId"];
            // A new edition first gets its rival results.
            Competition(db, Template(actId), actId % 10000, username);
            JArray stored = (JArray)db["results"][actId.ToString()];
            JToken best = stored.FirstOrDefault(r => (string)r["username"] == username);
            if (best == null || (float)result["recordTime"] < (float)best["recordTime"])
            {
                best?.Remove();
                stored.Add(new JObject { { "username", username }, { "nickName", rec["nickname"] }, { "motorId", result["motorId"] }, { "recordTime", result["recordTime"] } });
            }
        }
        Save(db);
    }

    /// <summary>
    /// Last week's editions the player placed in, each with the rewards its place earns:
    /// rewardInfo[0] is the actId, rewardInfo[i] the count of reward type i - 1.
    /// </summary>
    public static JArray GetCompetitionReward(string username)
    {
        JObject db = Load();
        JObject rec = User(db, username);
        JArray finished = new JArray();
        foreach (JObject template in Data["competitions"])
        {
            JObject comp = Competition(db, template, Week() - 1, username);
            if ((int)comp["playerRanking"] > 0)
            {
                finished.Add(new JObject { { "actId", comp["actId"] }, { "actName", comp["actName"] }, { "actMap", comp["actMap"] },
                    { "isGetReward", rec["awards"].Any(a => (int)a == (int)comp["actId"]) },
                    { "calculatedRewardInfo", new JObject { { "rewardInfo", new JArray(Rewards(comp)) } } } });
            }
        }
        Save(db);
        return finished;
    }

    /// <summary>
    /// Gives the player the rewards of an edition once; false when they were already claimed.
    /// </summary>
    public static bool GetAward(string username, int actId)
    {
        JObject db = Load();
        JObject rec = User(db, username);
        if (rec["awards"].Any(a => (int)a == actId))
        {
            return false;
        }
        int[] rewards = Rewards(Competition(db, Template(actId), actId % 10000, username));
        for (int i = 1; i < rewards.Length; i++)
        {
            if (rewards[i] > 0)
            {
                Grant(rec, i - 1, rewards[i]);
            }
        }
        ((JArray)rec["awards"]).Add(actId);
        Save(db);
        return true;
    }

    public static JObject PostTelAndAddress(string username, string phone, string address, string qq)
    {
        JObject db = Load();
        JObject rec = User(db, username);
        rec["telAndAddress"] = new JObject { { "phone", phone }, { "address", address }, { "qq", qq } };
        Save(db);
        return TelAndAddress(rec);
    }

    /// <summary>
    /// For the classic and the knockout mode, the list of rewards of each place.
    /// </summary>
    public static JArray GetMultiRewardInfo()
    {
        return new JArray(Data["multiRewards"].Select(mode => new JObject { { "rewards", new JArray(mode.Select(place =>
            new JObject { { "rwdList", new JArray(place.Select(r => new JObject { { "type", r[0] }, { "count", r[1] } })) } })) } }));
    }

    static string DbPath()
    {
        return Path.Combine(Path.GetDirectoryName(PlayerPrefs.FilePath), "GameServer.json");
    }

    static JObject Load()
    {
        string path = DbPath();
        return File.Exists(path) ? JObject.Parse(File.ReadAllText(path))
            : new JObject { { "users", new JObject() }, { "results", new JObject() }, { "orders", new JArray() } };
    }

    static void Save(JObject db)
    {
        File.WriteAllText(DbPath(), db.ToString());
    }

    static IEnumerable<JObject> Users(JObject db)
    {
        return ((JObject)db["users"]).Properties().Select(p => (JObject)p.Value);
    }

    static JObject ByAccount(JObject db, string account)
    {
        return Users(db).FirstOrDefault(r => (string)r["account"] == account);
    }

    static JObject User(JObject db, string username)
    {
        JObject rec = (JObject)db["users"][username];
        if (rec == null)
        {
            db["users"][username] = rec = NewRecord(username);
        }
        return rec;
    }

    static int Check(JObject rec, string password)
    {
        if (rec == null)
        {
            return 10010;
        }
        if ((string)rec["password"] != password)
        {
            return 10011;
        }
        return (bool)rec["isBlocked"] ? 10019 : 10003;
    }

    /// <summary>
    /// A new player: season 0 with its first level and motor 0 open, the first weapon for good,
    /// 500 gold, 20 diamonds and every guide still to show.
    /// </summary>
    static JObject NewRecord(string username)
    {
        JObject rec = JObject.Parse(@"{ account: '', password: '', isBlocked: false, nickname: '', iconID: 0, loginTime: '',
            gold: 500, diamond: 20, monthEnd: 0, monthGiftDay: -1, lastGoldLotteryTime: 0, lastDiamondLotteryTime: 0,
            motorShowIndex: 0, weaponShowIndex: 0, seasonShowIndex: 0, telAndAddress: {}, awards: [],
            settingDatas: { isFirstIntoGame: true, isNeedMenuGuide: true, isNeedUpdateGuide: true, hasGetGuideReward: false,
                hasRechargeDiamond: false, hasBuyFirstSpree: false, isUpdateTipsee: true } }");
        rec["username"] = username;
        rec["motorDatas"] = new JArray(Enumerable.Range(0, 15).Select(i => new JObject { { "isLock", i != 0 }, { "isHired", false }, { "hiredTimes", 0 },
            { "motorUnits", new JArray(Enumerable.Range(0, 4).Select(j => new JObject { { "unitGrade", 0 } })) } }));
        rec["weaponDatas"] = new JArray(Enumerable.Range(0, 4).Select(i => new JObject { { "weaponCount", 0 }, { "isForever", i == 0 } }));
        rec["propDatas"] = new JArray(Enumerable.Range(0, 8).Select(i => new JObject { { "propCount", 0 }, { "isFree", false } }));
        rec["seasonDatas"] = new JArray(Enumerable.Range(0, 10).Select(i => new JObject { { "isLock", i != 0 }, { "starCount", 0 },
            { "levelDatas", new JArray(Enumerable.Range(0, 6).Select(j => new JObject { { "playerRank", 0 }, { "recordTime", 0 }, { "starCount", 0 },
                { "isLock", i + j != 0 }, { "isNew", i + j == 0 }, { "tasks", new JArray(new JObject { { "isFinished", false } }, new JObject { { "isFinished", false } }) } })) } }));
        rec["missionDatas"] = new JArray(Enumerable.Range(0, 10).Select(i => new JObject { { "missionLevel", 0 }, { "exeCount", 0 }, { "state", 0 } }));
        return rec;
    }

    static JObject Reply(JObject rec)
    {
        JObject data = (JObject)rec.DeepClone();
        data["isMonthAvailable"] = (long)rec["monthEnd"] <= DateTime.Now.Ticks;
        return data;
    }

    /// <summary>
    /// While the month card runs, the month bundle's award once a day.
    /// </summary>
    static void MonthGift(JObject rec)
    {
        int today = (int)(DateTime.Now - FirstMonday).TotalDays;
        if ((long)rec["monthEnd"] > DateTime.Now.Ticks && (int)rec["monthGiftDay"] != today)
        {
            foreach (JToken item in Data["spree"].First(s => (string)s["type"] == "MonthSpree")["award"])
            {
                Grant(rec, (int)item[0], (int)item[1]);
            }
            rec["monthGiftDay"] = today;
        }
    }

    /// <summary>
    /// The record's side of CommonUtil.setLocalRewardByType.
    /// </summary>
    static void Grant(JObject rec, int type, int count)
    {
        switch (type)
        {
            case 0:
                rec["gold"] = (int)rec["gold"] + count;
                break;
            case 1:
                rec["diamond"] = (int)rec["diamond"] + count;
                break;
            case 11:
                rec["motorDatas"][count]["isLock"] = false;
                break;
            case 12:
                for (int i = 0; i < count; i++)
                {
                    rec["seasonDatas"][i]["isLock"] = false;
                    rec["seasonDatas"][i]["levelDatas"][0]["isLock"] = false;
                }
                break;
            default:
                JToken owned = PropOfReward[type] >= 0 ? rec["propDatas"][PropOfReward[type]]["propCount"] : rec["weaponDatas"][WeaponOfReward[type]]["weaponCount"];
                owned.Replace((int)owned + count);
                break;
        }
    }

    static IEnumerable<string> Names()
    {
        return from first in Data["names"][0] from second in Data["names"][1] select (string)first + (string)second;
    }

    static int Week()
    {
        return (int)(DateTime.Now - FirstMonday).TotalDays / 7;
    }

    static JObject Template(int actId)
    {
        return (JObject)Data["competitions"].First(t => (int)t["id"] == actId / 10000);
    }

    /// <summary>
    /// An edition of a competition. Its results are kept in the file; a new edition starts with a few
    /// rival results.
    /// </summary>
    static JObject Competition(JObject db, JObject template, int week, string username)
    {
        int actId = (int)template["id"] * 10000 + week;
        JArray stored = (JArray)db["results"][actId.ToString()];
        if (stored == null)
        {
            string[] names = Names().ToArray();
            db["results"][actId.ToString()] = stored = new JArray(Enumerable.Range(0, 5).Select(i => new JObject { { "username", string.Empty },
                { "nickName", names[random.Next(names.Length)] }, { "motorId", random.Next(15) }, { "recordTime", Math.Round(100 + random.NextDouble() * 80, 3) } }));
        }
        List<JToken> results = stored.OrderBy(r => (float)r["recordTime"]).ToList();
        int ranking = results.FindIndex(r => (string)r["username"] == username) + 1;

        JObject comp = (JObject)template.DeepClone();
        comp["actId"] = actId;
        comp["EndTime"] = FirstMonday.AddDays(7 * (week + 1));
        comp["playerRanking"] = ranking;
        comp["isFirst"] = ranking == 1 ? 1 : 0;
        comp["recordTime"] = ranking > 0 ? results[ranking - 1]["recordTime"] : 0;
        comp["results"] = new JArray(results.Select((r, i) => new JObject { { "ranking", i + 1 }, { "nickName", r["nickName"] }, { "motorId", r["motorId"] }, { "recordTime", r["recordTime"] } }));
        return comp;
    }

    /// <summary>
    /// The rewards an edition's standing earns, by the same rules as CompetitionDetailLeftPartController.
    /// </summary>
    static int[] Rewards(JObject comp)
    {
        int[] rewards = new int[15];
        rewards[0] = (int)comp["actId"];
        int ranking = (int)comp["playerRanking"];
        float recordTime = (float)comp["recordTime"];
        foreach (JToken award in comp["award"])
        {
            int condition = (int)award["condition"];
            bool isMet = (int)award["ranking"] > 0 ? ranking > 0 && ranking <= (int)award["ranking"]
                : condition == 0 ? ranking > 0
                : condition == 1 ? ranking == 1
                : recordTime != 0 && recordTime <= float.Parse((string)award["timebefore"]);
            if (isMet)
            {
                rewards[(int)award["awardtype"] + 1] += (int)award["awardcount"];
            }
        }
        return rewards;
    }

    static JObject TelAndAddress(JObject rec)
    {
        JObject tel = (JObject)rec["telAndAddress"].DeepClone();
        tel["nickname"] = rec["nickname"];
        return tel;
    }
}
