/// <summary>
/// Props, in the order of their GameData.propDatas indexes (see CommonUtil.setLocalRewardByType);
/// Weapon is only a random prop's result.
/// </summary>
public enum PropType
{
	Roll,
	StartSprint,
	Reserve,
	Shield,
	RevivalSprint,
	Performance,
	Missile,
	AddNitrogen,
	Weapon
}
