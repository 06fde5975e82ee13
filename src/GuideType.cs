/// <summary>
/// The guide overlays GuideShowController shows: those of the guide race, then those of the menu guide.
/// </summary>
public enum GuideType
{
	NONE,
	FUEL,
	ATTACK,
	FINISH,
	START_UPDATE_MOTOR,
	END_UPDATE_MOTOR,
	START_SELECT_WEAPON
}
