using System;

/// <summary>
/// A weapon of the weapon screen. isForever is copied from GameData.weaponDatas when the weapon is selected; buyCost
/// buys buyCount more uses.
/// </summary>
[Serializable]
public class WeaponData
{
	public int weaponIndex;
	public WeaponType type;
	public bool isForever;
	public CostInfo buyCost;
	public int buyCount;
}
