using UnityEngine;

/// <summary>
/// Saved state of one motor: lock, rent and the grade of each part.
/// </summary>
public class MotorSaveData {
	
	public bool isLock;
	public bool isHired;
	public int hiredTimes;
	public MotorUnit[] motorUnits;
}
