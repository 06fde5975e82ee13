using UnityEngine;

/// <summary>
/// The weapons of the weapon screen and the one selected for the race (GameData.weaponShowIndex, kept in UserAllInfo).
/// </summary>
public class WeaponSelectController : MonoBehaviour
{
	public static WeaponSelectController instance;

	public WeaponData[] weapons;

	void Awake()
	{
		instance = this;
	}

	public WeaponData SelectedWeapon()
	{
		WeaponData weapon = weapons[GameData.weaponShowIndex];
		weapon.isForever = GameData.weaponDatas[weapon.weaponIndex].isForever;
		return weapon;
	}

	/// <summary>
	/// The first weapon still owned (uses left, or forever) becomes the selected one.
	/// </summary>
	public void UpdateSelectedWeapon()
	{
		for (int i = 0; i < weapons.Length; i++)
		{
			if (GameData.weaponDatas[weapons[i].weaponIndex].weaponCount > 0 || GameData.weaponDatas[weapons[i].weaponIndex].isForever)
			{
				GameData.weaponShowIndex = UserAllInfo.allInfo.weaponShowIndex = i;
				return;
			}
		}
	}

	/// <summary>
	/// Buys buyCount uses of the selected weapon (the cactus) with diamonds; DiamondBuyQueue runs it after the confirm.
	/// </summary>
	public void BuySelectedWeapon()
	{
		WeaponData weapon = SelectedWeapon();
		weapon.buyCost.Cost(gameObject, (isSuccess) => {
			GameData.diamondCount -= weapon.buyCost.value;
			UI.EventController.instance.CollectDataByType(UI.EventContentType.AddUpCostDiamond, weapon.buyCost.value);
			Interface.DiamondChange(GameData.diamondCount, false, (ondone) => {
				if (ondone)
				{
					GameData.weaponDatas[weapon.weaponIndex].weaponCount += weapon.buyCount;
					UserAllInfo.allInfo.weaponDatas[weapon.weaponIndex].weaponCount = GameData.weaponDatas[weapon.weaponIndex].weaponCount;
					CommonUtil.SetDataInt("Weapon" + weapon.weaponIndex + "Count", GameData.weaponDatas[weapon.weaponIndex].weaponCount, true);
					Interface.RecordChange();
					TalkingDataAnalytics.ItemPurchase(weapon.type, weapon.buyCount, weapon.buyCost);
				}
			});
		});
	}
}
