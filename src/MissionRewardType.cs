/// <summary>
/// What a mission tier pays: gold, diamonds or one of the props.
/// </summary>
public enum MissionRewardType {
	Coin,
	Diamond,
	StartSprint,
	Reserve,
	Shield,
	RevivalSprint,
	Performance
}
