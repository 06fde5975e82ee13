using UnityEngine;

/// <summary>
/// Saved state of one weapon: uses left and whether it is owned for good.
/// </summary>
public class WeaponSaveData {
	
	public int weaponCount;
	public bool isForever;
}
