using UnityEngine;

/// <summary>
/// Saved state of one prop: how many are owned and whether it is free.
/// </summary>
public class PropSaveData {
	
	public int propCount;
	public bool isFree;
}
