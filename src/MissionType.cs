/// <summary>
/// Add_Up missions are the lifetime achievements, Daily ones the three drawn each day.
/// </summary>
public enum MissionType {
	Add_Up,
	Daily
}
