/// <summary>
/// The challenge of a level task (LevelTask.type).
/// </summary>
public enum TaskType
{
	Roller,
	Spiral,
	Knocked,
	GetCoin,
	NoDamage
}
