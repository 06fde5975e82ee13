using System;

/// <summary>
/// Motor definition of the garage. isLock, isHired and the part grades are copied from
/// GameData.motorDatas by MotorShowController; fields marked NonSerialized hold per-race values
/// that LevelLoad sets.
/// </summary>
[Serializable]
public class MotorData {
	public int motorIndex;
	public string motorName;
	public int motorGrade;

	public bool isLock;
	public bool isHired;
	public CostInfo buyCost;
	public CostInfo hiredCost;

	public MotorUnit[] motorUnits;

	[NonSerialized]
	public float CurrentEngineValue;
	[NonSerialized]
	public float CurrentBrakeValue;
	[NonSerialized]
	public float CurrentNitrogenValue;
	[NonSerialized]
	public float CurrentTireValue;
	[NonSerialized]
	public float CurrentMissRate;
}
