/*
 * Static helpers the menus share: blank-text and e-mail checks, conversion between DateTime and
 * millisecond Unix timestamps, a day-hour-minute countdown string, sprite names built from ids,
 * and Chinese display text chosen by switches over cost, level and task types. The only state is
 * the fixed UTC epoch that both time conversions measure from.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;

namespace UI
{
	/// <summary>
	/// Shared text, sprite-name and time helpers of the menus.
	/// </summary>
	public static class UIInfo
	{
		private static readonly DateTime unixStart = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

		public static bool IsStringEmpty(string str)
		{
			// Text made only of whitespace trims to length zero, so "   " also counts as empty.
			return string.IsNullOrEmpty(str) || str.Trim().Length == 0;
		}

		public static bool CheckEmail(string email)
		{
			return Regex.IsMatch(email, @"^[\w.+-]+@[\w-]+(\.[\w-]+)+$");
		}

		/// <summary>
		/// Milliseconds since 1970-01-01 UTC; GetTime turns them back into local time.
		/// </summary>
		public static long ConvertDateTimeLong(DateTime time)
		{
			// ToUniversalTime treats a Local or Unspecified time as local and leaves a Utc time
			// unchanged; the cast drops fractions of a millisecond.
			return (long)(time.ToUniversalTime() - unixStart).TotalMilliseconds;
		}

		public static DateTime GetTime(long time)
		{
			// A count outside DateTime's range makes AddMilliseconds throw
			// ArgumentOutOfRangeException.
			return unixStart.AddMilliseconds(time).ToLocalTime();
		}

		/// <summary>
		/// Days, hours and minutes left; a time already passed shows as zero.
		/// </summary>
		public static string GetFullFormatTime(TimeSpan span)
		{
			if (span < TimeSpan.Zero)
			{
				span = TimeSpan.Zero;
			}
			// Seconds are dropped and days have no cap: 1 day 2 h 3 min 59 s gives 1天2小时3分.
			return span.Days + "天" + span.Hours + "小时" + span.Minutes + "分";
		}

		public static string GetRankSpriteName(int rank)
		{
			return "Label_Rank_" + rank;
		}

		public static string GetMotorIconName(int motorId)
		{
			return "Icon_Motor_" + motorId;
		}

		public static string GetLevelMapSpriteByMapId(int mapId)
		{
			return "Map_" + mapId;
		}

		/// <summary>
		/// Grades 0 to 5 are D, C, B, A, S and R.
		/// </summary>
		public static void SetMotorGradeIcon(UISprite sprite, int grade)
		{
			// The grade indexes the six-letter string directly, so grade 4 gives
			// Icon_Motor_Grade_S and a grade outside 0 to 5 throws IndexOutOfRangeException.
			sprite.spriteName = "Icon_Motor_Grade_" + "DCBASR"[grade];
		}

		public static string GetCostIconName(CostType type)
		{
			switch (type)
			{
				case CostType.Gold:
					return "Icon_UI_More_Gold";
				case CostType.Diamond:
				case CostType.Lottery:
					return "Icon_UI_More_Gem";
				case CostType.Yuan:
				case CostType.MonthCard:
					return "Icon_UI_RMB";
			}
			// Any cost type not matched above gets an empty sprite name.
			return string.Empty;
		}

		public static string GetLevelTypeName(LevelType type)
		{
			switch (type)
			{
				case LevelType.Guide:
					return "新手教学";
				case LevelType.Classic:
				case LevelType.CompetitionClassic:
					return "经典赛";
				case LevelType.Fence:
				case LevelType.CompetitionFence:
					return "障碍赛";
				case LevelType.Knockout:
					return "生存赛";
				case LevelType.MultiplayerClassic:
					return "多人竞速";
				case LevelType.MultiplayerKnockout:
					return "多人淘汰";
			}
			return string.Empty;
		}

		public static string GetLevelGoalDesc(LevelType type)
		{
			switch (type)
			{
				case LevelType.Guide:
					return "跟随提示学会驾驶和攻击";
				case LevelType.Classic:
				case LevelType.CompetitionClassic:
				case LevelType.MultiplayerClassic:
					return "率先跑完全部圈数";
				case LevelType.Fence:
				case LevelType.CompetitionFence:
					return "用最短的时间冲过终点";
				case LevelType.Knockout:
				case LevelType.MultiplayerKnockout:
					return "每轮倒计时结束时最后一名被淘汰";
			}
			return string.Empty;
		}

		public static string GetTaskInfo(LevelTask task)
		{
			switch (task.type)
			{
				case TaskType.Roller:
					return "完成" + task.exeCount + "次桶滚特技";
				case TaskType.Spiral:
					return "完成" + task.exeCount + "次水平螺旋特技";
				case TaskType.Knocked:
					return "击倒对手" + task.exeCount + "次";
				case TaskType.GetCoin:
					return "收集" + task.exeCount + "金币";
				case TaskType.NoDamage:
					return "无损伤完成比赛";
			}
			// Task types not matched give an empty string; the NoDamage text does not use
			// exeCount.
			return string.Empty;
		}
	}
}
