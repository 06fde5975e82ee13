/*
 * Central static store for the game: the string keys that values are saved under, fixed counts and
 * tuning constants, and session-wide fields that the Load methods fill from UserAllInfo.allInfo
 * and from values read through CommonUtil. Each Load method rebuilds one area: levels with their
 * star totals, motors, weapons, props, gold and diamonds, missions, or settings. GameDataManager
 * calls them at startup and runs LoadMissionData last, inside a time callback. The loaders index
 * allInfo's arrays up to the counts declared here, so those arrays must be at least that long.
 * Clear resets only a few transient play and UI flags.
 */
using System;
using UnityEngine;

/// <summary>
/// Every member is const or static, so the state below lasts for the whole process and is shared by
/// every scene.
/// </summary>
public class GameData
{
    #region 本地数据key
    /// <summary>
    /// 在线次数
    /// </summary>
    public const string LOGIN_COUNT = "LoginCount";
    /// <summary>
    /// 当前年
    /// </summary>
    public const string LOGIN_YEAR = "LoginYear";
    /// <summary>
    /// 本年第几周
    /// </summary>
    public const string LOGIN_WEEK_OF_YEAR = "LoginWeekOfYear";
    /// <summary>
    /// 本周第几天
    /// </summary>
    public const string LOGIN_DAY_OF_WEEK = "LoginDayOfWeek";
    /// <summary>
    /// 存储数据根key
    /// </summary>
    public const string GAME_DATA_KEY = "GameDataKey";
    /// <summary>
    /// 金币数据存储字段
    /// </summary>
    public const string GOLD_COUNT = "GoldCount";
    /// <summary>
    /// 钻石数据存储字段
    /// </summary>
    public const string DIAMOND_COUNT = "DiamondCount";
    /// <summary>
    /// 季节数据存储字段
    /// </summary>
    public const string SEASON = "Season";
    /// <summary>
    /// 关卡数据存储字段
    /// </summary>
    public const string LEVEL = "Level";
    /// <summary>
    /// 关卡排名存储字段
    /// </summary>
    public const string RANK = "Rank";
    /// <summary>
    /// 关卡最佳时间存储字段
    /// </summary>
    public const string RECORD_TIME = "RecordTime";
    /// <summary>
    /// 关卡new标志存储字段
    /// </summary>
    public const string NEW = "New";
    /// <summary>
    /// 关卡挑战任务存储字段
    /// </summary>
    public const string TASK = "Task";
    /// <summary>
    /// 季节和关卡解锁标志存储字段
    /// </summary>
    public const string LOCK = "Lock";
    /// <summary>
    /// 摩托车数据存储字段
    /// </summary>
    public const string MOTOR = "Motor";
    /// <summary>
    /// 摩托车购买解锁数据存储字段
    /// </summary>
    public const string HIRED = "Hired";
    /// <summary>
    /// 摩托车试用次数（收录次数）数据存储字段
    /// </summary>
    public const string HIRED_TIMES = "HiredTimes";
    /// <summary>
    /// 摩托车部件和武器存储字段
    /// </summary>
    public const string HANDSEL = "Handsel";
    /// <summary>
    /// 摩托车部件数据存储字段
    /// </summary>
    public const string UNIT = "Unit";
    /// <summary>
    /// 武器数据存储字段
    /// </summary>
    public const string WEAPON = "Weapon";
    /// <summary>
    /// 道具数据存储字段
    /// </summary>
    public const string PROP = "Prop";
    /// <summary>
    /// 普通数据存储字段
    /// </summary>
    public const string COUNT = "Count";
    /// <summary>
    /// 道具免费标志字段
    /// </summary>
    public const string FREE = "Free";
    /// <summary>
    /// 每日任务存储字段
    /// </summary>
    public const string DAILY = "Daily";
    /// <summary>
    /// 成就任务存储字段
    /// </summary>
    public const string MISSION = "Mission";
    /// <summary>
    /// 任务Index标识存储字段
    /// </summary>
    public const string INDEX = "Index";
    /// <summary>
    /// 成就任务，单场比赛吃到金币数量
    /// </summary>
    public const string COIN_GET = "CoinGet";
    /// <summary>
    /// 成就任务，撞击成功数量
    /// </summary>
    public const string ROLLER = "Roller";
    /// <summary>
    /// 成就任务，螺旋桨击中数量
    /// </summary>
    public const string SPIRAL = "Spiral";
    /// <summary>
    /// 成就任务，击中倒地（所有男性击中）数量
    /// </summary>
    public const string KNOCKED = "Knocked";
    /// <summary>
    /// 成就任务，购买道具（任意2个）数量
    /// </summary>
    public const string BUY_PROP = "BuyProp";
    /// <summary>
    /// 成就任务，摩托车改装部位数量数量
    /// </summary>
    public const string UPDATE_MOTOR = "UpdateMotor";
    /// <summary>
    /// 通关次数
    /// </summary>
    public const string PASS_LEVEL = "PassLevel";
    /// <summary>
    /// 成就任务,状态存储字段
    /// </summary>
    public const string STATE = "State";
    /// <summary>
    /// 背包界面当前摩托车标志存储字段
    /// </summary>
    public const string SHOW = "Show";
    /// <summary>
    /// 成就任务,永久武器组件存储字段
    /// </summary>
    public const string FOREVER = "Forever";
    /// <summary>
    /// 随机道具存储字段
    /// </summary>
    public const string RANDOM = "Random";
    /// <summary>
    /// 成就任务奖励存储字段
    /// </summary>
    public const string REWARD = "Reward";
    /// <summary>
    /// 音效开关标志
    /// </summary>
    public const string IS_EFFECT_PAUSED = "isEffectPaused";
    /// <summary>
    /// 音乐开关标志
    /// </summary>
    public const string IS_MUSIC_PAUSED = "isMusicPaused";
    /// <summary>
    /// 震动开关标志
    /// </summary>
    public const string IS_SHOCK_OPENED = "isShockOpened";
    /// <summary>
    /// 控制模式标志
    /// </summary>
    public const string IS_BUTTION_MODE = "isButtonMode";
    /// <summary>
    /// 比赛方式标志
    /// </summary>
    public const string IS_AUTO_ATTACK = "isAutoAttack";
    /// <summary>
    /// 灵敏度
    /// </summary>
    public const string SENSITIVITY_VALUE = "sensitivityValue";
    /// <summary>
    /// 是否初次来游戏标志
    /// </summary>
    public const string IS_FIRST_INTO_GAME = "isFirstIntoGame";
    /// <summary>
    /// 是否需要菜单引导标志
    /// </summary>
    public const string IS_NEED_MENU_GUIDE = "isNeedMenuGuide";
    /// <summary>
    /// 是否需要改装引导标志
    /// </summary>
    public const string IS_NEED_UPDATE_GUIDE = "isNeedUpdateGuide";
    /// <summary>
    /// 是否领取过引导奖励
    /// </summary>
    public const string HAS_GET_GUIDE_REWARD = "hasGetGuideReward";
    /// <summary>
    /// 是否第一次购买礼包
    /// </summary>
    public const string HAS_BUY_FIRST_SPREE = "hasBuyFirstSpree";
    /// <summary>
    /// 是否充值过钻石标志
    /// </summary>
    public const string HAS_RECHARGE_DIAMOND = "hasRechargeDiamond";
    /// <summary>
    /// 是否已经看过更改提示标志
    /// </summary>
    public const string IS_UPDATE_TIP_SEE = "isUpdateTipSee";
    /// <summary>
    /// 是否是第一次运行标志
    /// </summary>
    public const string IS_FIRST_TIME_START = "isFirstTimeStart";
    /// <summary>
    /// 模式按钮点击次数
    /// </summary>
    public const string CLICK_MODE_BUTTON_TIMES = "clickModeButtonTimes";
    /// <summary>
    /// 礼包存储字段
    /// </summary>
    public const string SPREE = "Spree";
    /// <summary>
    /// 购买存储字段
    /// </summary>
    public const string BUY = "Buy";
    /// <summary>
    /// 游戏数据服务器保存标志
    /// </summary>
    public const string IS_LOCAL = "isLocal";
    /// <summary>
    /// Keys are joined by plain string concatenation: RANDOM + PROP + INDEX gives
    /// "RandomPropIndex", and DAILY + MISSION + 0 + INDEX gives "DailyMission0Index". A new key
    /// must not spell the same text as an existing combination, or the two would share one stored
    /// value.
    /// </summary>
    public const string IS_NEED_POST = "isNeedPost";
    public const string SHORT_CUT = "shortcut";
    public const string IS_FIRST_LOGIN_NEED_SHOW = "isFirstLoginNeedShow";
    public const string NICKNAME = "NickName";
    public const string ICON_ID = "IconID";
    public const string PLAYER_EXE = "Player_Level";
    public const string ACTIVITY = "Activity";
    public const string NOTICE = "Notice";
    public const string EVENT = "Event";
    public const string COMP = "Comp";
    public const string USER_ALL_DATA = "UserAllData";
    public const string ACCOUNT = "Account";
    public const string PASSWORD = "Password";
    public const string AUTOLOGIN = "AutoLogin";
    #endregion

    #region 数据初始值
    /// <summary>
    /// 账号
    /// </summary>
    public const string UID = "UID";
    public const string LOGIN_TIME = "LoginTime";
    /// <summary>
    /// 金币的免费抽奖时间
    /// </summary>
    public const string LAST_GOLD_LOTTERY_TIME = "LastGoldLotteryTime";
    /// <summary>
    /// 钻石的免费抽奖时间
    /// </summary>
    public const string LAST_DIAMOND_LOTTERY_TIME = "LastDiamondLotteryTime";

    /// <summary>
    /// 钻石免费抽奖次数
    /// </summary>
    public const string FREEDIAMOND = "FreeDiamond";
    public const string FREEGOLD = "FreeGold";
    /// <summary>
    /// 玩家等级初始分数
    /// </summary>
    public const int playerLevelScore = 0;
    /// <summary>
    /// 游戏季节个数
    /// </summary>
    public const int seasonCount = 10;
    /// <summary>
    /// 每个季节中游戏关卡个数
    /// </summary>
    public const int levelCount = 6;
    /// <summary>
    /// 同一关卡中星星个数
    /// </summary>
    public const int levelTotalStarCount = 5;
    /// <summary>
    /// 每个关卡中任务个数
    /// </summary>
    public const int levelTaskCount = 2;
    /// <summary>
    /// 关卡排名赏金数值初始化
    /// </summary>
    public const int levelDefaultCoinRankFirst = 100;
    /// <summary>
    /// Second- and third-place rewards complete the rank ladder begun above: 100, 80 and 60 for
    /// ranks one, two and three.
    /// </summary>
    public const int levelDefaultCoinRankSecond = 80;
    public const int levelDefaultCoinRankThird = 60;
    /// <summary>
    /// 关卡打破记录数值初始化
    /// </summary>
    public const int levelDefaultCoinRecordTime = 100;
    /// <summary>
    /// 关卡挑战中，单次撞击成功数值初始化
    /// </summary>
    public const int levelDefaultCoinRoller = 7;
    /// <summary>
    /// 关卡挑战中，单次完成一次螺旋桨攻击数值初始化
    /// </summary>
    public const int levelDefaultCoinSpiral = 8;
    /// <summary>
    /// 关卡挑战中，单次完成三次击倒数值初始化
    /// </summary>
    public const int levelDefaultCoinKnocked = 5;
    /// <summary>
    /// 完成一次无损伤过关数值初始化
    /// </summary>
    public const int levelDefaultCoinNoDamage = 25;
    /// <summary>
    /// 游戏可选摩托车个数
    /// </summary>
    public const int motorCount = 15;
    /// <summary>
    /// 摩托车可改造部件类型个数
    /// </summary>
    public const int motorUnitCount = 4;
    /// <summary>
    /// 摩托车部件等级总分
    /// </summary>
    public const float motorUnitMaxValue = 1000;
    /// <summary>
    /// 摩托车引擎等级总分
    /// </summary>
    public const float motorEngineMaxValue = 190;
    /// <summary>
    /// 摩托车氮气瓶等级总分
    /// </summary>
    public const float motorNitrogenMaxValue = 30;
    /// <summary>
    /// 摩托车4个部件等级初始化
    /// </summary>
    public const float motorEngineBaseValue = 90;
    /// <summary>
    /// Starting values for brake, nitrogen and tire, alongside the engine's 90; that makes four in
    /// all, matching motorUnitCount.
    /// </summary>
    public const float motorBrakeBaseValue = 500;
    public const float motorNitrogenBaseValue = 150;
    public const float motorTireBaseValue = 50;
    public const int rebateBase = 1;
    /// <summary>
    /// 可选武器总数
    /// </summary>
    public const int weaponCount = 4;
    /// <summary>
    /// 可选道具总数
    /// </summary>
    public const int propCount = 8;
    /// <summary>
    /// 成就任务总数
    /// </summary>
    public const int missionCount = 10;
    /// <summary>
    /// LoadMissionData fills dailyMissionCount slots with distinct indices drawn from 0 to
    /// allDailyMissionCount - 1 (0..5 here). dailyMissionCount must never exceed
    /// allDailyMissionCount, or the draw loop cannot finish.
    /// </summary>
    public const int dailyMissionCount = 3;
    public const int allDailyMissionCount = 6;
    public const int defaultGoldCount = 0;
    public const int defaultDiamondCount = 0;

    public const int guideGoldCount = 500;//500
    public const int guideDiamondCount = 20;//20

    public const int unLockLevelBase = 50;

    /// <summary>
    /// 导弹cd时间
    /// </summary>
    public const float missileCDTime = 2;
    /// <summary>
    /// 护盾cd时间
    /// </summary>
    public const float shieldCDTime = 20;
    /// <summary>
    /// 基础氮气罐数量
    /// </summary>
    public const float baseNitrogenValue = 20;
    /// <summary>
    /// 基础被击倒打滑几率
    /// </summary>
    public const float baseMissRate = 0.02f;
    /// <summary>
    /// 击倒后起不来的时间
    /// </summary>
    public const float baseKnockoutTime = 25;
    /// <summary>
    /// 进入无法起身状态，剩余多少秒的时候变成警告
    /// </summary>
    public const float baseKnockoutWarnTime = 10;
    /// <summary>
    /// 第二个摩托车推广图出现几率
    /// </summary>
    public const float showMotorPromoRate = 0.4f;
    /// <summary>
    /// 默认模式切换按钮点击次数
    /// </summary>
    public const int defaultClickModeButtonTimes = 2;
    #endregion

    #region 数据存储初始化
    public static string key;
    public static int seasonShowIndex;
    /// <summary>
    /// Rebuilt by LoadLevelData as seasonCount (10) seasons of levelCount (6) levels each, 60
    /// levels in all.
    /// </summary>
    public static SeasonSaveData[] seasonDatas;
    public static LevelData selectedLevel;
    /// <summary>
    /// Sum of every level's stars. Each level gives at most levelTotalStarCount (5), so the total
    /// tops out at 10 × 6 × 5 = 300.
    /// </summary>
    public static int allStarCount;
    /// <summary>
    /// Index of the motor shown in the garage; GarageManager passes it to
    /// MotorShowController.ShowByIndex once data loading has finished.
    /// </summary>
    public static int motorShowIndex;
    /// <summary>
    /// Holds motorCount (15) entries, each with motorUnitCount (4) unit grades, filled by
    /// LoadMotorData.
    /// </summary>
    public static MotorSaveData[] motorDatas;
    public static MotorData selectedMotor;
    public static int motorHandselIndex;
    /// <summary>
    /// Only LoadWeaponData's owned-weapon check writes this. If no weapon has a positive count or
    /// the isForever flag, it keeps its previous value, which is zero on a first load.
    /// </summary>
    public static int weaponShowIndex;
    public static WeaponSaveData[] weaponDatas;
    public static WeaponData selectedWeapon;
    public static PropInfo randomProp;
    /// <summary>
    /// LoadPropData reads this with -1 passed as the default argument.
    /// </summary>
    public static int randomPropIndex;
    /// <summary>
    /// Holds propCount (8) entries with count and isFree, assigned by LoadPropData.
    /// </summary>
    public static PropSaveData[] propDatas;
    public static PropSelectedInfo selectedProp;
    /// <summary>
    /// Holds missionCount (10) achievement entries. dailyMissionDatas below holds dailyMissionCount
    /// (3) daily slots, each pairing a mission index with its own MissionSaveData.
    /// </summary>
    public static MissionSaveData[] missionDatas;
    public static DailyMissionSaveData[] dailyMissionDatas;
    /// <summary>
    /// Taken from UserAllInfo.allInfo by LoadStoreData.
    /// </summary>
    public static int goldCount;
    public static int diamondCount;
    /// <summary>
    /// Every SoundManager effect method checks isEffectPaused before playing. isMusicPaused gates
    /// the menu and game music play and resume calls, while the pause and stop calls ignore it.
    /// </summary>
    public static bool isEffectPaused;
    public static bool isMusicPaused;
    /// <summary>
    /// These true initial values only hold until LoadSetData runs. It replaces the first three from
    /// values read through CommonUtil and the guide flags from UserAllInfo.
    /// </summary>
    public static bool isShockOpened = true;
    public static bool isButtonMode = true;
    public static bool isAutoAttack = true;
    public static float sensitivityValue;
    public static bool isFirstIntoGame = true;
    public static bool isNeedMenuGuide = true;
    public static bool isNeedUpdateGuide = true;
    public static bool isInGuideScene = false;
    public static bool isShowMenuGuide = false;

    public static bool useMissileEnable = true;
    public static bool hasGetGuideReward = false;
    public static bool hasRechargeDiamond = false;
    public static bool hasBuyFirstSpree = false;
    public static bool isUpdateTipSee = true;
    public static int clickModeButtonTimes;
    /// <summary>
    /// SoundManager only advances its game-music timer while this is true; Clear sets it back to
    /// false.
    /// </summary>
    public static bool isStartToPlay = false;
    public static bool isShowDialog = false;
    public static bool isShowUnclickLayer = false;
    public static bool isTurnRight = false;
    public static bool isTurnLeft = false;
    public static bool isPlayAnimation = false;
    public static bool isFromMotorView = false;
    public static bool isShowWaiting = false;
    public static float timeOut;
    public static AsyncOperation asyncMenuScene;
    public static bool isAutoLogin = true;
    public static bool isTryToBuyMotor = false;
    public static CompetitionDatas selectedComp = null;
    public static bool IsNeedPost = false;
    public static Color GrayedColor = new Color(0.2f, 0.2f, 0.2f, 0.6f);
    /// <summary>
    /// Rebuilt by LoadingRoomSimple.OnEnable with one entry per racer of the selected level: the
    /// local player at index 0 and AIs after it.
    /// </summary>
    public static UI.MuityplayerInfo[] MuityplayerInfos = null;
    public static int nowCompetitionRewardArrayPos = -1;
    public static bool tryToStartGame = false;
    public static bool tryToExitGame = false;
    public static float useShieldCDTime = 0;
    public static bool isWarning = false;

    /// <summary>
    /// 读取存储的关于金币和钻石的数值
    /// </summary>
    public static void LoadStoreData()
    {
        // Overwrites any in-session amounts with the totals in UserAllInfo.allInfo, so allInfo
        // must already exist when this runs.
        goldCount = UserAllInfo.allInfo.gold;
        diamondCount = UserAllInfo.allInfo.diamond;
    }

    /// <summary>
    /// 读取存储的关于道具的数值
    /// </summary>
    public static void LoadPropData()
    {
        // The key text here is "RandomPropIndex".
        randomPropIndex = CommonUtil.GetDataInt(RANDOM + PROP + INDEX, -1);
        // A new array is built on each call, so anything still holding the old propDatas array
        // keeps the old entries.
        propDatas = new PropSaveData[propCount];
        for (int i = 0; i < propCount; i++)
        {
            propDatas[i] = new PropSaveData();

            // allInfo.propDatas must have at least propCount (8) entries, or indexing throws.
            propDatas[i].propCount = UserAllInfo.allInfo.propDatas[i].propCount;
            propDatas[i].isFree = UserAllInfo.allInfo.propDatas[i].isFree;
        }
    }

    /// <summary>
    /// 读取存储的关于武器的数值
    /// </summary>
    public static void LoadWeaponData()
    {
        weaponDatas = new WeaponSaveData[weaponCount];
        for (int i = 0; i < weaponCount; i++)
        {
            weaponDatas[i] = new WeaponSaveData();

            weaponDatas[i].weaponCount = UserAllInfo.allInfo.weaponDatas[i].weaponCount;
            weaponDatas[i].isForever = UserAllInfo.allInfo.weaponDatas[i].isForever;

            // weaponShowIndex is taken from allInfo only once at least one weapon has a positive
            // count or is forever; with none owned it is left as it was. When several weapons
            // qualify, it is assigned repeatedly with the same value.
            if (weaponDatas[i].weaponCount > 0 || weaponDatas[i].isForever)
            {
                weaponShowIndex = UserAllInfo.allInfo.weaponShowIndex;
            }
        }
    }

    /// <summary>
    /// 读取存储的关于摩托车的数值
    /// </summary>
    public static void LoadMotorData()
    {
        motorDatas = new MotorSaveData[motorCount];
        for (int i = 0; i < motorCount; i++)
        {
            // Each of the motorCount (15) entries gets new MotorSaveData and MotorUnit objects,
            // whose fields are assigned from the matching allInfo entries.
            motorDatas[i] = new MotorSaveData();

            motorDatas[i].isLock = UserAllInfo.allInfo.motorDatas[i].isLock;
            motorDatas[i].isHired = UserAllInfo.allInfo.motorDatas[i].isHired;
            motorDatas[i].hiredTimes = UserAllInfo.allInfo.motorDatas[i].hiredTimes;

            // allInfo.motorDatas[i].motorUnits must hold at least motorUnitCount (4) entries.
            motorDatas[i].motorUnits = new MotorUnit[motorUnitCount];
            for (int j = 0; j < motorUnitCount; j++)
            {
                motorDatas[i].motorUnits[j] = new MotorUnit();
                motorDatas[i].motorUnits[j].unitGrade = UserAllInfo.allInfo.motorDatas[i].motorUnits[j].unitGrade;
            }
        }
        // Set once after the loop, whatever each motor's lock or hire state is.
        motorShowIndex = UserAllInfo.allInfo.motorShowIndex;
    }

    /// <summary>
    /// 读取存储的关于关卡的数值
    /// </summary>
    public static void LoadLevelData()
    {
        seasonDatas = new SeasonSaveData[seasonCount];
        // Reset before summing, so a repeated call doesn't add onto the previous total.
        allStarCount = 0;
        for (int i = 0; i < seasonCount; i++)
        {
            seasonDatas[i] = new SeasonSaveData();
            seasonDatas[i].isLock = UserAllInfo.allInfo.seasonDatas[i].isLock;
            seasonDatas[i].starCount = 0;
            seasonDatas[i].levelDatas = new LevelSaveData[levelCount];
            for (int j = 0; j < levelCount; j++)
            {
                seasonDatas[i].levelDatas[j] = new LevelSaveData();
                // Starts at 0 because the rank and task steps below add to it rather than assign
                // it.
                seasonDatas[i].levelDatas[j].starCount = 0;

                seasonDatas[i].levelDatas[j].playerRank = UserAllInfo.allInfo.seasonDatas[i].levelDatas[j].playerRank;
                seasonDatas[i].levelDatas[j].recordTime = UserAllInfo.allInfo.seasonDatas[i].levelDatas[j].recordTime;
                // Rank stars: rank 1 gives 3, rank 2 gives 2 and rank 3 gives 1. Any rank outside
                // 1..3 gives 0.
                seasonDatas[i].levelDatas[j].starCount += seasonDatas[i].levelDatas[j].playerRank <= 3 &&
                    seasonDatas[i].levelDatas[j].playerRank >= 1 ? 4 - seasonDatas[i].levelDatas[j].playerRank : 0;

                seasonDatas[i].levelDatas[j].isLock = UserAllInfo.allInfo.seasonDatas[i].levelDatas[j].isLock;
                seasonDatas[i].levelDatas[j].isNew = UserAllInfo.allInfo.seasonDatas[i].levelDatas[j].isNew;
                seasonDatas[i].levelDatas[j].tasks = new LevelTask[levelTaskCount];
                for (int k = 0; k < levelTaskCount; k++)
                {
                    seasonDatas[i].levelDatas[j].tasks[k] = new LevelTask();
                    seasonDatas[i].levelDatas[j].tasks[k].isFinished = UserAllInfo.allInfo.seasonDatas[i].levelDatas[j].tasks[k].isFinished;
                    // Each finished task adds one star on top of the rank stars, so with
                    // levelTaskCount 2 a level scores at most 3 + 2 = 5. For example, rank 2 with
                    // one task done gives 2 + 1 = 3.
                    if (seasonDatas[i].levelDatas[j].tasks[k].isFinished)
                    {
                        seasonDatas[i].levelDatas[j].starCount += 1;
                    }
                }
                // Level stars roll up into the season total, which tops out at 6 × 5 = 30. Season
                // totals then roll up into allStarCount.
                seasonDatas[i].starCount += seasonDatas[i].levelDatas[j].starCount;
            }
            allStarCount += seasonDatas[i].starCount;
        }
        // Read after all stars are summed. The UserAllInfo value is only the default argument
        // here, not a direct assignment.
        seasonShowIndex = CommonUtil.GetDataInt("SeasonShowIndex", UserAllInfo.allInfo.seasonShowIndex);
    }

    /// <summary>
    /// 读取成就任务和每日任务相关数据
    /// </summary>
    public static void LoadMissionData()
    {
        // Achievement entries come from UserAllInfo; the daily slots below come from values read
        // through CommonUtil or from a fresh draw instead.
        missionDatas = new MissionSaveData[missionCount];
        for (int i = 0; i < missionCount; i++)
        {
            missionDatas[i] = new MissionSaveData();

            missionDatas[i].missionLevel = UserAllInfo.allInfo.missionDatas[i].missionLevel;
            missionDatas[i].exeCount = UserAllInfo.allInfo.missionDatas[i].exeCount;
            missionDatas[i].state = UserAllInfo.allInfo.missionDatas[i].state;
        }


        // The daily slot objects are created before either branch, so both branches can fill
        // missionIndex and missionData in place.
        dailyMissionDatas = new DailyMissionSaveData[dailyMissionCount];
        for (int i = 0; i < dailyMissionCount; i++)
        {
            dailyMissionDatas[i] = new DailyMissionSaveData();
        }

        MissionDataCollector.LoadCollectorData();

        // When isTodayReward() is true, new daily missions are drawn and their zeroed progress is
        // stored; otherwise the stored slots are read back.
        if (RewardDate.sharedInstance().isTodayReward())
        {
            for (int i = 0; i < dailyMissionCount; i++)
            {
                // Random.Range with int arguments excludes the upper bound, so each draw is 0..5
                // for allDailyMissionCount 6.
                dailyMissionDatas[i].missionIndex = UnityEngine.Random.Range(0, allDailyMissionCount);
                for (int j = 0; j < i; j++)
                {
                    if (dailyMissionDatas[i].missionIndex == dailyMissionDatas[j].missionIndex)
                    {
                        // On a repeat, i-- followed by the loop's i++ redraws the same slot. For
                        // example, draws of 4, 1, 4 make slot 2 draw again until it differs from
                        // both earlier slots.
                        i--;
                        break;
                    }
                }
            }
            // Values are stored only after all three distinct indices exist. Each slot is saved
            // under keys such as DailyMission0Index, DailyMission0Level, DailyMission0Count and
            // DailyMission0State.
            for (int i = 0; i < dailyMissionCount; i++)
            {
                dailyMissionDatas[i].missionData = new MissionSaveData();
                dailyMissionDatas[i].missionData.missionLevel = 0;
                dailyMissionDatas[i].missionData.exeCount = 0;
                dailyMissionDatas[i].missionData.state = MissionState.Undone;
                CommonUtil.SetDataInt(DAILY + MISSION + i + INDEX, dailyMissionDatas[i].missionIndex, true);
                CommonUtil.SetDataInt(DAILY + MISSION + i + LEVEL, dailyMissionDatas[i].missionData.missionLevel, true);
                CommonUtil.SetDataInt(DAILY + MISSION + i + COUNT, dailyMissionDatas[i].missionData.exeCount, true);
                // The state is stored as its int value and cast back to MissionState in the other
                // branch.
                CommonUtil.SetDataInt(DAILY + MISSION + i + STATE, (int)dailyMissionDatas[i].missionData.state, true);
            }
        }
        else
        {
            for (int i = 0; i < dailyMissionCount; i++)
            {
                dailyMissionDatas[i].missionData = new MissionSaveData();
                // The default for the index is the slot number i, so default reads give missions
                // 0, 1 and 2, with level and count defaulting to 0.
                dailyMissionDatas[i].missionIndex = CommonUtil.GetDataInt(DAILY + MISSION + i + INDEX, i);
                dailyMissionDatas[i].missionData.missionLevel = CommonUtil.GetDataInt(DAILY + MISSION + i + LEVEL, 0);
                dailyMissionDatas[i].missionData.exeCount = CommonUtil.GetDataInt(DAILY + MISSION + i + COUNT, 0);
                dailyMissionDatas[i].missionData.state = (MissionState)CommonUtil.GetDataInt(DAILY + MISSION + i + STATE, 0);
            }
        }
    }

    /// <summary>
    /// 读取一般设置相关数据
    /// </summary>
    public static void LoadSetData()
    {
        // When BillingManager.isMuteGame() is true, both sound flags take MuteGame()'s result and
        // the two stored sound settings are not read.
        if (BillingManager.isMuteGame())
        {
            isEffectPaused = BillingManager.MuteGame();
            isMusicPaused = BillingManager.MuteGame();
        }
        else
        {
            isEffectPaused = CommonUtil.GetDataBool(IS_EFFECT_PAUSED, false);
            isMusicPaused = CommonUtil.GetDataBool(IS_MUSIC_PAUSED, false);
        }
        // isShockOpened, isButtonMode and isAutoAttack default to true here, and sensitivityValue
        // to 0.5f.
        isShockOpened = CommonUtil.GetDataBool(IS_SHOCK_OPENED, true);
        isButtonMode = CommonUtil.GetDataBool(IS_BUTTION_MODE, true);
        isAutoAttack = CommonUtil.GetDataBool(IS_AUTO_ATTACK, true);
        sensitivityValue = CommonUtil.GetDataFloat(SENSITIVITY_VALUE, 0.5f);

        // These flags come from UserAllInfo.allInfo.settingDatas, unlike the values above that are
        // read through CommonUtil.
        isFirstIntoGame = UserAllInfo.allInfo.settingDatas.isFirstIntoGame;
        isNeedMenuGuide = UserAllInfo.allInfo.settingDatas.isNeedMenuGuide;
        isNeedUpdateGuide = UserAllInfo.allInfo.settingDatas.isNeedUpdateGuide;
        hasGetGuideReward = UserAllInfo.allInfo.settingDatas.hasGetGuideReward;
        hasRechargeDiamond = UserAllInfo.allInfo.settingDatas.hasRechargeDiamond;
        hasBuyFirstSpree = UserAllInfo.allInfo.settingDatas.hasBuyFirstSpree;
        isUpdateTipSee = UserAllInfo.allInfo.settingDatas.isUpdateTipsee;

        clickModeButtonTimes = CommonUtil.GetDataInt(CLICK_MODE_BUTTON_TIMES, 0);
    }
    #endregion

    /// <summary>
    /// 游戏退出时清空关于游戏的相关数据
    /// </summary>
    public static void Clear()
    {
        // Only these four transient flags are reset; the loaded arrays, currencies and settings
        // are kept.
        isStartToPlay = false;
        isShowDialog = false;
        isPlayAnimation = false;
        isShowWaiting = false;
    }
}
