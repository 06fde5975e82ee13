/// <summary>
/// What a price is paid in. CostInfo.UpdateIcon shows the icon at the index of this value, so the
/// icon arrays follow this order.
/// </summary>
public enum CostType {
	None,
	Gold,
	Diamond,
	Yuan,
	MonthCard,
	Lottery
}
