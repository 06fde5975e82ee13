/// <summary>
/// What the game is doing; LoadingManager marks the loading of a race scene.
/// </summary>
public class GameState
{
	public enum GameStateEnum
	{
		None,
		LoadDynamicScene
	}

	public static GameStateEnum state;
}
