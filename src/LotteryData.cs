/// <summary>
/// One kind of award of a lottery and its weight. A Motor kind picks the motor by
/// motorLotteryData (index = motor index); any other kind picks its count by lotteryLevelData.
/// </summary>
[System.Serializable]
public class LotteryData {
	public LotteryAwardType type;
	public int probabilities;
	public LotteryLevelData[] lotteryLevelData;
	public MotorLotteryData[] motorLotteryData;
}
