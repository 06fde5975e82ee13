/*
 * Shows a small icon for the selected weapon once play has started and fires the weapon on click;
 * in the guide scene it closes the guide first and fires one frame later.
 */
using UnityEngine;
using System.Collections;


public class UseWeaponButton : MonoBehaviour 
{
	public UISprite iconUI;
	
	void Start()
	{
		UpdateIcon();
	}

	void OnEnable()
	{
		UpdateIcon();
	}
	
	private void UpdateIcon()
	{
		if( !GameData.isStartToPlay || GameData.selectedWeapon == null )
			return;
		// Weapon types not listed here leave the current icon unchanged.
		switch( GameData.selectedWeapon.type )
		{
		case WeaponType.Boots:
			iconUI.spriteName = "Icon_Weapon_Boots_Small";
			break;
		case WeaponType.Bat:
			iconUI.spriteName = "Icon_Weapon_Bat_Small";
			break;
		case WeaponType.Chain:
			iconUI.spriteName = "Icon_Weapon_Chain_Small";
			break;
		case WeaponType.Cactus:
			iconUI.spriteName = "Icon_Weapon_Cactus_Small";
			break;
		}
	}
	
	public void OnClick()
	{
		if( GameData.isInGuideScene )
		{
			GuideExeMessage.instance.CloseGuide();
			StartCoroutine( UseWeapon() );
		}
		else
		{
			PlayExeMessage.instance.UseWeapon();
		}
	}
	
	IEnumerator UseWeapon()
	{
		// Yielding 0 waits one frame before firing.
		yield return 0;
		PlayExeMessage.instance.UseWeapon();
	}
}
