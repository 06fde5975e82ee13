/// <summary>
/// The kinds of level; LevelData.levelType, and the menus after a race, follow it.
/// </summary>
public enum LevelType
{
	Guide,
	Classic,
	Fence,
	Knockout,
	CompetitionClassic,
	CompetitionFence,
	MultiplayerClassic,
	MultiplayerKnockout
}
