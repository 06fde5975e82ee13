namespace UI
{
	/// <summary>
	/// Adds up the player's activity counts (recharges, spending, finished missions), each saved
	/// under the key "Event" + its type.
	/// </summary>
	public class EventController
	{
		public static EventController instance = new EventController();

		public void CollectDataByType(EventContentType type, int count)
		{
			CommonUtil.SetDataInt("Event" + type, CommonUtil.GetDataInt("Event" + type, 0) + count);
		}
	}
}
