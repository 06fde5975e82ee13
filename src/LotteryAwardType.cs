/// <summary>
/// What a lottery award is. The values follow the reward type numbering of
/// CommonUtil.setLocalRewardByType and getRewardByType, so (int)type can be handed to them; for
/// Motor the award's count is the motor index.
/// </summary>
public enum LotteryAwardType {
	Gold,
	Diamond,
	Missile,
	StartSprint,
	Reserve,
	Shield,
	RevivalSprint,
	Performance,
	Cactus,
	Chain,
	Bat,
	Motor,
	Season,
	Nitrogen
}
