/// <summary>
/// The weapons, in the order of GameData.weaponDatas (CommonUtil.setLocalRewardByType: 1 Bat, 2 Chain, 3 Cactus).
/// </summary>
public enum WeaponType
{
	Boots,
	Bat,
	Chain,
	Cactus
}
