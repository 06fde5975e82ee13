/// <summary>
/// The countdown camera move MotorCamera uses when none was set for the race.
/// </summary>
public class DefaultStartPos : StartPos
{
	public static StartPos defaultStartPos;

	void Awake()
	{
		defaultStartPos = this;
	}
}
