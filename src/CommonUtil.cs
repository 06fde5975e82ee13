/*
 * Static helpers for a racing game. Every typed getter and setter goes through SetDataString or
 * GetDataString, which store a DES-encrypted string in PlayerPrefs under an MD5-16-hashed key. The
 * reward helpers share one set of award type codes. For each code they produce display text, a
 * sprite name, and the local state change. setLocalRewardByType updates GameData, mirrors the
 * change into UserAllInfo.allInfo, persists it through the same storage helpers and reports it to
 * analytics. Other helpers format times, pick weighted random indices and map permission codes to
 * motor ids or names.
 */
using UnityEngine;


public class CommonUtil {
    //保存数据部分
    //加密密匙
    private const string encryptKey = "wfun";
    //保存字符串至手机
    public static void SetDataString(string key, string value, bool isSave = true) {
        // The key is stored under its GetMd5_16 hash and the value as DES ciphertext under
        // encryptKey, so GetDataString must use the same hash and key to find and decode it; every
        // typed setter funnels through here.
        PlayerPrefs.SetString(StringEncryption.GetMd5_16(key), StringEncryption.EncryptDES(value, encryptKey));
        // Passing isSave false leaves the write pending until a later PlayerPrefs.Save, so callers
        // can batch several writes and flush once.
        if (isSave) {
            PlayerPrefs.Save();
        }
    }

    //提取字符串
    public static string GetDataString(string key, string defaultValue) {
        // Looks up the same hashed key; a key never written comes back as string.Empty and returns
        // defaultValue without any decryption.
        string str = PlayerPrefs.GetString(StringEncryption.GetMd5_16(key), string.Empty);
        if (str.Equals(string.Empty)) {
            return defaultValue;
        }
        return StringEncryption.DecryptDES(str, encryptKey);
    }

    //保存int类型数据
    public static void SetDataInt(string key, int value, bool isSave = true) {
        // Stored as the decimal text of value (250 becomes "250"), which GetDataInt turns back
        // with int.Parse.
        SetDataString(key, value + string.Empty, isSave);
    }

    //提取int类型数据
    public static int GetDataInt(string key, int defaultValue) {
        // string.Empty is passed as the default so a missing key can be recognised and replaced by
        // this method's own defaultValue.
        string str = GetDataString(key, string.Empty);
        if (str.Equals(string.Empty)) {
            return defaultValue;
        }
        // int.Parse throws on text that is not an int, for example a number written by SetDataLong
        // that exceeds the int range.
        return int.Parse(str);
    }

    //保存时间
    public static void SetDataLong(string key, long value, bool isSave = true) {
        // Same text encoding as SetDataInt, so GetDataInt can read a value stored here only while
        // it fits in an int.
        SetDataString(key, value + string.Empty, isSave);
    }

    //提取时间
    public static long GetDataLong(string key, long defaultValue) {
        string str = GetDataString(key, string.Empty);
        if (str.Equals(string.Empty)) {
            return defaultValue;
        }
        // long.Parse throws FormatException or OverflowException if the stored text is not a valid
        // long.
        return long.Parse(str);
    }

    //保存bool类型数据
    public static void SetDataBool(string key, bool value) {
        // There is no isSave parameter here, so every bool write saves immediately; the stored
        // text is bool's ToString form, which bool.Parse reads back.
        SetDataString(key, value + string.Empty);
    }

    //提取bool类型数据
    public static bool GetDataBool(string key, bool defaultValue) {
        string str = GetDataString(key, string.Empty);
        if (str.Equals(string.Empty)) {
            return defaultValue;
        }
        // bool.Parse accepts only true or false text (case-insensitive), so a key written by a
        // numeric setter throws here.
        return bool.Parse(str);
    }

    //保存float类型数据
    public static void SetDataFloat(string key, float value) {
        // Always saves immediately; the number is formatted with the current culture and
        // float.Parse reads with the current culture, so text written under one decimal separator
        // may not parse under another.
        SetDataString(key, value + string.Empty);
    }

    //提取float类型数据
    public static float GetDataFloat(string key, float defaultValue) {
        string str = GetDataString(key, string.Empty);
        if (str.Equals(string.Empty)) {
            return defaultValue;
        }
        return float.Parse(str);
    }

    //保存double类型数据
    public static void SetDataDouble(string key, double value) {
        // Formatted with the current culture like SetDataFloat and always saved immediately.
        SetDataString(key, value + string.Empty);
    }

    //提取double类型数据
    public static double GetDataDouble(string key, double defaultValue) {
        string str = GetDataString(key, string.Empty);
        if (str.Equals(string.Empty)) {
            return defaultValue;
        }
        // double.Parse throws if the stored text is not a number in the current culture's format.
        return double.Parse(str);
    }

    //数字转中文字符串 目前支持1-10
    public static string GetChineseNum(int num) {
        // Only 1 through 10 have numerals; 0, negatives and values above 10 fall through to
        // string.Empty, which getRewardByType embeds as-is in its season text.
        switch (num) {
            case 1: {
                    return "一";
                }
            case 2: {
                    return "二";
                }
            case 3: {
                    return "三";
                }
            case 4: {
                    return "四";
                }
            case 5: {
                    return "五";
                }
            case 6: {
                    return "六";
                }
            case 7: {
                    return "七";
                }
            case 8: {
                    return "八";
                }
            case 9: {
                    return "九";
                }
            case 10: {
                    return "十";
                }
            default:
                break;
        }
        return string.Empty;
    }
    //格式化时间
    public static string GetFormatTime(float time) {
        // Whole seconds are split by integer division: for time 75.25, (int)time is 75, giving
        // minute 1 and second 15.
        string minute = (int)time / 60 + string.Empty;
        string second = (int)time % 60 + string.Empty;
        // Takes the fractional part, scales it to milliseconds and truncates it: 75.25 leaves
        // 0.25, giving 250.
        string mSecond = string.Empty + (int)((time - (int)time) * 1000);
        // Left-pads milliseconds to three digits, so 5 becomes "005" and 50 becomes "050"; 75.25
        // ends as "01:15.250". Minutes are padded but not capped, so 6000 gives "100:00.000".
        if (mSecond.Length < 2) {
            mSecond = "00" + mSecond;
        } else if (mSecond.Length < 3) {
            mSecond = "0" + mSecond;
        }
        if (minute.Length < 2) {
            minute = "0" + minute;
        }
        if (second.Length < 2) {
            second = "0" + second;
        }
        return minute + ":" + second + "." + mSecond;
    }

    //根据概率返回随机结果
    public static int ChooseProbabilities(int[] probs) {
        // Each entry of probs is a relative weight, and an index is returned with chance
        // proportional to its weight.
        int total = 0;

        foreach (int elem in probs) {
            total += elem;
        }

        // Unity's Random.value lies in the inclusive range 0 to 1, so randomNumber runs from 0 up
        // to and including total.
        int randomNumber = (int)(Random.value * total);

        // Subtracts weights until the remainder falls inside one. For {10, 30, 60} and
        // randomNumber 25: 25 is not below 10 and becomes 15, which is below 30, so index 1 is
        // returned. A zero weight is never picked here.
        for (int i = 0; i < probs.Length; i++) {
            if (randomNumber < probs[i])
                return i;
            else
                randomNumber -= probs[i];
        }
        // Reached when randomNumber equals total or every weight is zero; returns the last index,
        // or -1 for an empty array.
        return probs.Length - 1;
    }
    //一个数字数字中是否有那个值
    public static bool IsIntArrayContain(int[] array, int value) {
        // Linear scan that stops at the first match; a null array throws NullReferenceException.
        for (int i = 0; i < array.Length; i++) {
            if (array[i] == value) {
                return true;
            }
        }
        return false;
    }
    //通过motorId获得摩托车名字
    public static string GetMotorNameByMotorId(int motorId) {
        // Ids 0 to 14 map to display names prefixed with a grade letter (D, C, B, A, S, R)
        // matching the id groups in getMotorsByPermission; any other id falls through to an error
        // text.
        switch (motorId) {
            case 0: {
                    return "D级豪爵郎";
                }
            case 1: {
                    return "D级力帆火刃";
                }
            case 2: {
                    return "C级川崎ER";
                }
            case 3: {
                    return "C级铃木隼";
                }
            case 4: {
                    return "C级雅马哈";
                }
            case 5: {
                    return "B级本田瑞影";
                }
            case 6: {
                    return "B级哈雷火龙";
                }
            case 7: {
                    return "A级宝马幻影";
                }
            case 8: {
                    return "A级道奇战斧";
                }
            case 9: {
                    return "S级法拉利V4";
                }
            case 10: {
                    return "S级创战纪";
                }
            case 11: {
                    return "A级杜卡迪Z";
                }
            case 12: {
                    return "S级超能MAX";
                }
            case 13: {
                    return "R级蝙蝠战车";
                }
            case 14: {
                    return "R级路特斯";
                }
            default:
                break;
        }
        return "获取出错";
    }
    //根据类型获得奖励字符串信息
    public static string getRewardByType(int awardType, int awardCount) {
        // Award codes shared with setLocalRewardByType and getRewardSpriteName: 0 and 1 are
        // currencies, 2 to 7 and 13 are props, 8 to 10 are weapons, and 11 and 12 reinterpret
        // awardCount. Case 13 is out of numeric order, which a switch ignores.
        switch (awardType) {
            case 0: {
                    return "金币 " + awardCount;
                }
            case 1: {
                    return "钻石 " + awardCount;
                }
            case 2: {
                    return "导弹 " + awardCount + " 个";
                }
            case 3: {
                    return "开局冲刺 " + awardCount + " 个";
                }
            case 4: {
                    return "氮气翻倍 " + awardCount + " 个";
                }
            case 5: {
                    return "抵御伤害 " + awardCount + " 个";
                }
            case 6: {
                    return "重置加速 " + awardCount + " 个";
                }
            case 7: {
                    return "提升属性 " + awardCount + " 个";
                }
            case 13: {
                    return "氮气瓶 " + awardCount + " 个";
                }
            case 8: {
                    return "仙人掌 " + awardCount + " 个";
                }
            case 9: {
                    return "链条 " + awardCount + " 个";
                }
            case 10: {
                    return "棒球棍 " + awardCount + " 个";
                }
            case 11: {
                    // For type 11, awardCount is a motor id rather than a quantity, so the text is
                    // that motor's name.
                    return GetMotorNameByMotorId(awardCount);
                }
            case 12: {
                    // For type 12, awardCount is the number of leading seasons unlocked, written
                    // as a Chinese numeral; counts outside 1 to 10 leave the numeral empty.
                    return "解锁前" + GetChineseNum(awardCount) + "赛季";
                }
            default:
                break;
        }
        return "奖励道具";
    }

    //根据类型设置本地传入的类型
    public static void setLocalRewardByType(int awardType, int awardCount) {
        // Each branch changes GameData and copies the new value into UserAllInfo.allInfo so the
        // two stay equal. It then persists the value with the SetData helpers and logs an
        // analytics event. Unknown types do nothing.
        switch (awardType) {
            case 0: {
                    //金币
                    GameData.goldCount = GetDataInt("GoldCount", 500);
                    TalkingDataAnalytics.CurrencyReward(awardCount, true, "赛事结束或兑换码");
                    GameData.goldCount += awardCount;
                    UserAllInfo.allInfo.gold = GameData.goldCount;
                    SetDataInt("GoldCount", GameData.goldCount);
                    break;
                }
            case 1: {
                    //钻石
                    GameData.diamondCount = GetDataInt("DiamondCount", 20);
                    TalkingDataAnalytics.CurrencyReward(awardCount, false, "赛事结束或兑换码");
                    GameData.diamondCount += awardCount;
                    UserAllInfo.allInfo.diamond = GameData.diamondCount;
                    SetDataInt("DiamondCount", GameData.diamondCount);
                    break;
                }
            case 2: {
                    //导弹
                    GameData.propDatas[6].propCount += awardCount;
                    UserAllInfo.allInfo.propDatas[6].propCount = GameData.propDatas[6].propCount;
                    SetDataInt("Prop" + 6 + "Count", GameData.propDatas[6].propCount);
                    TalkingDataAnalytics.ItemPurchase("导弹", awardCount, null);
                    break;
                }
            case 3: {
                    //开局冲刺
                    GameData.propDatas[1].propCount += awardCount;
                    UserAllInfo.allInfo.propDatas[1].propCount = GameData.propDatas[1].propCount;
                    SetDataInt("Prop" + 1 + "Count", GameData.propDatas[1].propCount);
                    TalkingDataAnalytics.ItemPurchase("开局冲刺", awardCount, null);
                    break;
                }
            case 4: {
                    //氮气翻倍
                    GameData.propDatas[2].propCount += awardCount;
                    UserAllInfo.allInfo.propDatas[2].propCount = GameData.propDatas[2].propCount;
                    SetDataInt("Prop" + 2 + "Count", GameData.propDatas[2].propCount);
                    TalkingDataAnalytics.ItemPurchase("氮气翻倍", awardCount, null);
                    break;
                }
            case 5: {
                    //抵御伤害
                    GameData.propDatas[3].propCount += awardCount;
                    UserAllInfo.allInfo.propDatas[3].propCount = GameData.propDatas[3].propCount;
                    SetDataInt("Prop" + 3 + "Count", GameData.propDatas[3].propCount);
                    TalkingDataAnalytics.ItemPurchase("抵御伤害", awardCount, null);
                    break;
                }
            case 6: {
                    //重置加速
                    GameData.propDatas[4].propCount += awardCount;
                    UserAllInfo.allInfo.propDatas[4].propCount = GameData.propDatas[4].propCount;
                    SetDataInt("Prop" + 4 + "Count", GameData.propDatas[4].propCount);
                    TalkingDataAnalytics.ItemPurchase("重置加速", awardCount, null);
                    break;
                }
            case 7: {
                    //提升属性
                    GameData.propDatas[5].propCount += awardCount;
                    UserAllInfo.allInfo.propDatas[5].propCount = GameData.propDatas[5].propCount;
                    SetDataInt("Prop" + 5 + "Count", GameData.propDatas[5].propCount);
                    TalkingDataAnalytics.ItemPurchase("提升属性", awardCount, null);
                    break;
                }
            case 13: {
                    //氮气瓶
                    GameData.propDatas[7].propCount += awardCount;
                    UserAllInfo.allInfo.propDatas[7].propCount = GameData.propDatas[7].propCount;
                    SetDataInt("Prop" + 7 + "Count", GameData.propDatas[7].propCount);
                    TalkingDataAnalytics.ItemPurchase("氮气瓶", awardCount, null);
                    break;
                }
            case 8: {
                    //仙人掌
                    GameData.weaponDatas[3].weaponCount += awardCount;
                    UserAllInfo.allInfo.weaponDatas[3].weaponCount = GameData.weaponDatas[3].weaponCount;
                    SetDataInt("Weapon" + 3 + "Count", GameData.weaponDatas[3].weaponCount);
                    TalkingDataAnalytics.ItemPurchase("仙人掌", awardCount, null);
                    break;
                }
            case 9: {
                    //链条
                    GameData.weaponDatas[2].weaponCount += awardCount;
                    UserAllInfo.allInfo.weaponDatas[2].weaponCount = GameData.weaponDatas[2].weaponCount;
                    SetDataInt("Weapon" + 2 + "Count", GameData.weaponDatas[2].weaponCount);
                    TalkingDataAnalytics.ItemPurchase("链条", awardCount, null);
                    break;
                }
            case 10: {
                    //棒球棍
                    GameData.weaponDatas[1].weaponCount += awardCount;
                    UserAllInfo.allInfo.weaponDatas[1].weaponCount = GameData.weaponDatas[1].weaponCount;
                    SetDataInt("Weapon" + 1 + "Count", GameData.weaponDatas[1].weaponCount);
                    TalkingDataAnalytics.ItemPurchase("棒球棍", awardCount, null);
                    break;
                }
            case 11: {
                    //摩托车
                    UserAllInfo.allInfo.motorDatas[awardCount].isLock = GameData.motorDatas[awardCount].isLock = false;
                    SetDataBool("Motor" + awardCount + "Lock", GameData.motorDatas[awardCount].isLock);
                    // The event name is read through MotorShowController.instance, which must
                    // exist whenever a motor is awarded.
                    TalkingDataAnalytics.ItemPurchase("购买摩托:" + MotorShowController.instance.GetMotorDataFromBack(awardCount).motorName, 1, null);
                    break;
                }
            case 12: {
                    //关卡解锁
                    for (int i = 0; i < awardCount; i++) {
                        UserAllInfo.allInfo.seasonDatas[i].isLock = GameData.seasonDatas[i].isLock = false;
                        SetDataBool("Season" + i + "Lock", false);
                        TalkingDataAnalytics.ItemPurchase("关卡解锁" + "S:" + i + "L:0", 1, null);

                        // Each season's first level is unlocked in the same pass and stored under
                        // "Season{i}Level0Lock"; each season logs two analytics events.
                        UserAllInfo.allInfo.seasonDatas[i].levelDatas[0].isLock = GameData.seasonDatas[i].levelDatas[0].isLock = false;
                        SetDataBool("Season" + i + "Level" + 0 + "Lock", false);
                        TalkingDataAnalytics.ItemPurchase("赛季解锁" + "S:" + i, 1, null);
                    }
                    break;
                }
            default:
                break;
        }
    }
    //根据类型获得图片的name
    public static string getRewardSpriteName(int awardType, int count) {
        // Uses the same award codes; count matters only for type 11, where it is a motor id. Type
        // 12 and unknown types fall through to a generic icon name.
        switch (awardType) {
            case 0: {
                    return "Icon_UI_More_Gold";
                }
            case 1: {
                    return "Icon_UI_More_Gem";
                }
            case 2: {
                    return "Icon_Prop_Missile";
                }
            case 3: {
                    return "Icon_Prop_StartSprint";
                }
            case 4: {
                    return "Icon_Prop_Reserve_Doubled";
                }
            case 5: {
                    return "Icon_Prop_Shield";
                }
            case 6: {
                    return "Icon_Prop_RevivalSprint";
                }
            case 7: {
                    return "Icon_Prop_Performance";
                }
            case 13: {
                    return "Icon_Prop_Nitrogen";
                }
            case 8: {
                    return "Icon_Weapon_Cactus_Small";
                }
            case 9: {
                    return "Icon_Weapon_Chain_Small";
                }
            case 10: {
                    return "Icon_Weapon_Bat_Small";
                }
            case 11: {
                    return UI.UIInfo.GetMotorIconName(count);
                }
            default:
                break;
        }
        return "Icon_Top_Spree";
    }
    /// <summary>
    /// 根据权限获得摩托车数组
    /// </summary>
    /// <returns>The motors by permission.</returns>
    /// <param name="permissionCode">Permission code.</param>
    public static int[]getMotorsByPermission(string permissionCode){
        // Non-numeric codes are grade letters; numeric codes name a single motor id, with
        // negatives meaning any motor.
        int id=0;
		int[] array=null;
        // A code that fails to parse as an int, including null or a number too large for int, goes
        // to the letter switch, where a null string matches only default.
        if(!int.TryParse(permissionCode,out id)){
            switch(permissionCode){
              case "D":
                array=new int[]{0,1};
            break;
            case "C":
                array=new int[]{2,3,4};
            break;
            case "B":
                array=new int[]{5,6};
            break;
            case "A":
                array=new int[]{7,8,11};
            break;
            case "S":
                array=new int[]{9,10,12};
            break;
            case "R":
                    array=new int[]{13,14};
            break;
             default:
				// Any unrecognised letter code, such as lowercase "d", allows all ids 0 to 14.
				array=new int[]{0,1,2,3,4,5,6,7,8,9,10,11,12,13,14};
                    break;

            }
        }else{
          // Negative ids allow every motor, so "-1" gives all fifteen ids, while "12" gives {12}.
          if(id<0)  {
				array=new int[]{0,1,2,3,4,5,6,7,8,9,10,11,12,13,14};
          }else if(id<=14){
                    array=new int[] { id};
          }else{
			// An id above 14 yields a one-element array holding 0, so "20" returns {0}.
			array=new int[1];
          }
        }        
	return array;
    }
	/// <summary>
	/// Builds display text for a permission code read the same way as in getMotorsByPermission. A
	/// letter code becomes that grade plus a motorcycle suffix, and a negative id means any grade.
	/// Other ids use GetMotorNameByMotorId, which returns its error text above 14.
	/// </summary>
	public static string getAccessPermissionBypermissionCode(string permissionCode){
		int id =0;
		string name=null;
		if(!int.TryParse(permissionCode,out id)){
			name=permissionCode+"级别摩托车";
		}else{
			if(id<0){
				name="任意级别摩托车";
			}else{
				name=GetMotorNameByMotorId(id);
			}
		}
		return name;
	}
}
