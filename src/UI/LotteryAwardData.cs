namespace UI
{
	/// <summary>
	/// One drawn award: its type and count (for a motor, the motor index).
	/// </summary>
	public class LotteryAwardData
	{
		public LotteryAwardType type;
		public int count;

		public LotteryAwardData(LotteryAwardType type, int count)
		{
			this.type = type;
			this.count = count;
		}
	}
}
