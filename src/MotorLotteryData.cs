/// <summary>
/// The weight of one motor in a lottery's Motor award; its index is the motor index.
/// </summary>
[System.Serializable]
public class MotorLotteryData {
	public int probabilities;
}
