/// <summary>
/// The motor's state machine: an attack swings the weapon, a fly trigger lifts the motor off the ground, a weapon hit
/// crashes it.
/// </summary>
public class MotorFSM
{
	public enum Event
	{
		ATTACK,
		START_FLY,
		CRASH
	}

	MotorInput input;

	public MotorFSM(MotorInput input)
	{
		this.input = input;
	}

	public void processEvent(Event e, object arg)
	{
		switch (e)
		{
		case Event.ATTACK:
			input.Attack();
			break;
		case Event.START_FLY:
			input.control.roll = true;
			break;
		case Event.CRASH:
			input.Crash();
			break;
		}
	}
}
