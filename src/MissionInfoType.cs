/// <summary>
/// What a mission tier counts, one value per MissionDataCollector counter.
/// </summary>
public enum MissionInfoType {
	PassLevel,
	UpdateMotor,
	GetCoin,
	Roller,
	Spiral,
	Knocked,
	BuyProp
}
