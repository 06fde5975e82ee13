/// <summary>
/// The race's state in the race manager: the countdown, the race, and after the player's finish.
/// </summary>
public enum RaceState
{
	WaitForStart,
	Started,
	Finished
}
