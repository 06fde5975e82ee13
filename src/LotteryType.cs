/// <summary>
/// Which lottery the last draw was, set from the price's CostType.
/// </summary>
public enum LotteryType {
	GoldLottery,
	DiamondLottery
}
