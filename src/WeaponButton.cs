/*
 * Watches the weapon shown in the menu and opens the weapon menu on click, also moving the menu
 * guide to its weapon step when that guide is showing.
 */
using UnityEngine;
using UI;

	
public class WeaponButton : MonoBehaviour 
{
	public MenuRootController rootController;
	public WeaponSelectController selectController;
	
	/// <summary>
	/// Starting at -1 makes the first Update record the shown index.
	/// </summary>
	int weaponIndex = -1;

	void Start()
	{
		Update();
	}

	void OnEnable()
	{
		Update();
	}
	
	void Update()
	{
		// If the weapon still shown has run out and is not permanent, the selection controller
		// picks again.
		if( weaponIndex == GameData.weaponShowIndex && GameData.weaponDatas[GameData.weaponShowIndex].weaponCount <= 0 && !GameData.weaponDatas[GameData.weaponShowIndex].isForever )
		{
			selectController.UpdateSelectedWeapon();
		}
		
		if( weaponIndex != GameData.weaponShowIndex )
		{
			weaponIndex = GameData.weaponShowIndex;
			
			switch( selectController.weapons[weaponIndex].type )
			{
			case WeaponType.Boots:
				break;
			case WeaponType.Bat:
				break;
			case WeaponType.Chain:
				break;
			case WeaponType.Cactus:
				break;
			}
		}	
	}
	
	public void OnClick()
	{
		Debug.LogError("点击武器按钮进入到武器界面....");
		
		BillingManager.ShowAd(9);
		BillingManager.ShowAd(32);
		
		rootController.ShowMenu(MenuType.WEAPON);
		if (GameData.isShowMenuGuide) {
						GuideExeMessage.instance.CloseGuide ();
						GuideExeMessage.instance.ShowGuide ( GuideType.START_SELECT_WEAPON);
				}
	}
}
