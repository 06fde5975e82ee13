/// <summary>
/// One count a lottery award kind can give, and its weight.
/// </summary>
[System.Serializable]
public class LotteryLevelData {
	public int probabilities;
	public int lotteryLevelCount;
}
