using System;
using System.Globalization;

/// <summary>
/// Tells whether this login falls on a new day. InitDate compares the server time from
/// Interface.GetTime with the year, week and weekday saved at the last login, then saves the new
/// ones; isTodayReward gives that answer until the next InitDate.
/// </summary>
public class RewardDate
{
    private static RewardDate instance;
    private bool isNewDay;

    public static RewardDate sharedInstance()
    {
        if (instance == null)
        {
            instance = new RewardDate();
        }
        return instance;
    }

    public void InitDate()
    {
        DateTime now = Interface.serverTime;
        int year = now.Year;
        int weekOfYear = CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(now, CalendarWeekRule.FirstDay, DayOfWeek.Monday);
        int dayOfWeek = (int)now.DayOfWeek;

        isNewDay = year != CommonUtil.GetDataInt(GameData.LOGIN_YEAR, 0)
            || weekOfYear != CommonUtil.GetDataInt(GameData.LOGIN_WEEK_OF_YEAR, 0)
            || dayOfWeek != CommonUtil.GetDataInt(GameData.LOGIN_DAY_OF_WEEK, 0);

        CommonUtil.SetDataInt(GameData.LOGIN_YEAR, year, false);
        CommonUtil.SetDataInt(GameData.LOGIN_WEEK_OF_YEAR, weekOfYear, false);
        CommonUtil.SetDataInt(GameData.LOGIN_DAY_OF_WEEK, dayOfWeek, true);
    }

    public bool isTodayReward()
    {
        return isNewDay;
    }
}
