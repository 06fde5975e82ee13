/// <summary>
/// State of a mission tier: Done can be claimed, Received has been claimed. Saved as int.
/// </summary>
public enum MissionState {
	Undone = 0,
	Done,
	Received
}
