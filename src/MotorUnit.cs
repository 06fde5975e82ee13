/// <summary>
/// One part of a motor. unitGrade is an index into unitGradeInfos; the saved records
/// (MotorSaveData) keep only unitGrade.
/// </summary>
[System.Serializable]
public class MotorUnit {
	public MotorUnitType type;
	public int unitGrade;
	public UnitGradeInfo[] unitGradeInfos;
}
