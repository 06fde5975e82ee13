namespace UI
{
	/// <summary>
	/// The activity counts EventController adds up.
	/// </summary>
	public enum EventContentType
	{
		AddUpRecharge,
		AddUpRechargeGold,
		AddUpCostGold,
		AddUpCostDiamond,
		DailyTaskCompleted,
		AchievementCompleted
	}
}
