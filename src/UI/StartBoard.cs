using UnityEngine;

namespace UI
{
	/// <summary>
	/// Garage board of the start menu. A locked motor shows the buy and hire buttons (lockBoard),
	/// an owned one the part upgrades (updateBoard).
	/// </summary>
	public class StartBoard : MonoBehaviour
	{
		public static StartBoard instance;

		public GameObject lockBoard;

		public GameObject updateBoard;

		public AllUpdateMotorButton allUpdateButton;

		// Shown while a race waits to be started from the garage (multiplayer, or a start sent here to buy).
		public GameObject startButton;

		private MotorData motorData;

		void Awake()
		{
			instance = this;
		}

		void OnEnable()
		{
			UpdateGarageBoard();
		}

		// Leaving the garage gives up a start that waits for a motor.
		void OnDisable()
		{
			GameData.tryToStartGame = false;
		}

		// Follows the swipe to another motor.
		void Update()
		{
			if (motorData != MotorShowController.instance.SelectedMotor())
			{
				// The start no longer waits for the motor it was refused with.
				GameData.tryToStartGame = false;
				UpdateGarageBoard();
			}
		}

		public void UpdateGarageBoard()
		{
			motorData = MotorShowController.instance.SelectedMotor();
			// Turned off first so that the hire button's OnEnable shows the new motor's price.
			lockBoard.SetActive(false);
			lockBoard.SetActive(motorData.isLock);
			updateBoard.SetActive(!motorData.isLock);
			UpdateMotorUpdateBoard();
			startButton.SetActive(GameData.selectedLevel != null);
			// A start refused for this motor goes on once it is bought or hired.
			if (GameData.tryToStartGame && (!motorData.isLock || motorData.isHired))
			{
				StartGame();
			}
		}

		/// <summary>
		/// The way into every race (level, competition, multiplayer): only an owned or hired motor goes on, to the
		/// room in multiplayer, else to the race's loading. A locked motor that is not hired takes the player to the
		/// garage's buy and hire buttons (isTryToBuyMotor) and the start waits for it (tryToStartGame).
		/// </summary>
		public static void StartGame()
		{
			MotorData motor = MotorShowController.instance.SelectedMotor();
			GameData.isTryToBuyMotor = GameData.tryToStartGame = motor.isLock && !motor.isHired;
			if (GameData.isTryToBuyMotor)
			{
				if (MenuRootController.instance.currentType() != MenuType.GARAGE)
				{
					MenuRootController.instance.ShowMenu(MenuType.GARAGE);
				}
				return;
			}
			LevelType type = GameData.selectedLevel.levelType;
			bool isMultiplayer = type == LevelType.MultiplayerClassic || type == LevelType.MultiplayerKnockout;
			MenuRootController.instance.ShowMenu(isMultiplayer ? MenuType.MATCH_PALYER : MenuType.START_LOAD);
		}

		public void UpdateMotorUpdateBoard()
		{
			allUpdateButton.UpdateInfo();
		}
	}
}
