using UnityEngine;

/// <summary>
/// The menu's side of the race, on the UI root that is kept across scene loads. The race scene reports to it, the
/// in-race buttons reach the player's motor through its static events (LMenuCallback relays them while a race scene is
/// loaded), and it leads back from the race. The race scene stays loaded, stopped, until the next race replaces it.
/// </summary>
public class PlayExeMessage : MonoBehaviour
{
	public static PlayExeMessage instance;

	public delegate void OnStartGame();
	public delegate void OnPauseGame();
	public delegate void OnResumeGame();
	public delegate void OnResetGame();
	public delegate void OnCloseAll();
	public delegate void OnChangeCamera();
	public delegate void OnStartBrakeMotor();
	public delegate void OnEndBrakeMotor();
	public delegate void OnStartSpeedMotor();
	public delegate void OnEndSpeedMotor();
	public delegate void OnUseSpeedMotor();
	public delegate void OnUseWeapon();
	public delegate void OnUseMissile();
	public delegate void OnUseShield();
	public delegate void OnUseAddNitro(float add);

	public static event OnStartGame doStartGame;
	public static event OnPauseGame doPauseGame;
	public static event OnResumeGame doResumeGame;
	public static event OnResetGame doResetGame;
	public static event OnCloseAll doCloseAll;
	public static event OnChangeCamera doChangeCamera;
	public static event OnStartBrakeMotor doStartBrakeMotor;
	public static event OnEndBrakeMotor doEndBrakeMotor;
	public static event OnStartSpeedMotor doStartSpeedMotor;
	public static event OnEndSpeedMotor doEndSpeedMotor;
	public static event OnUseSpeedMotor doUseSpeedMotor;
	public static event OnUseWeapon doUseWeapon;
	public static event OnUseMissile doUseMissile;
	public static event OnUseShield doUseShield;
	public static event OnUseAddNitro doUseAddNitro;

	public SeasonShowController seasonController;
	public GameObject knockedTip;

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// The race scene is ready: the in-race buttons and the race music come on and the countdown starts.
	/// </summary>
	public void PrepareFinish()
	{
		MenuRootController.instance.ShowMenu(MenuType.BUTTON_PLAY);
		SoundManager.instance.PlayGameBackGroundMusic();
		if (doStartGame != null)
		{
			doStartGame();
		}
	}

	public void UseSpeedMotor()
	{
		if (doUseSpeedMotor != null)
		{
			doUseSpeedMotor();
		}
	}

	public void EndSpeedMotor()
	{
		if (doEndSpeedMotor != null)
		{
			doEndSpeedMotor();
		}
	}

	public void UseWeapon()
	{
		if (doUseWeapon != null)
		{
			doUseWeapon();
		}
	}

	public void UseMissile()
	{
		if (doUseMissile != null)
		{
			doUseMissile();
		}
	}

	public void UseShield()
	{
		if (doUseShield != null)
		{
			doUseShield();
		}
	}

	/// <summary>
	/// The in-race camera button: the next camera preset, which MotorCamera saves for the next race.
	/// </summary>
	public void ChangeCamera()
	{
		if (doChangeCamera != null)
		{
			doChangeCamera();
		}
	}

	public void CollectDamage()
	{
		GameData.selectedLevel.DamageCount++;
	}

	/// <summary>
	/// The player knocked a rival down: counted for the level and the missions, and shown until the camera has looked
	/// at the crash (RecoverKnocked).
	/// </summary>
	public void CollectKnocked()
	{
		GameData.selectedLevel.KnockedCount++;
		MissionDataCollector.CollectKnocked(1);
		knockedTip.SetActive(true);
	}

	public void RecoverKnocked()
	{
		knockedTip.SetActive(false);
	}

	/// <summary>
	/// After a video ad the race's gold, the coins taken and the bounty of a place on the podium, is paid once more.
	/// </summary>
	public void ReceiveDoubleGold()
	{
		int[] bounty = { GameData.levelDefaultCoinRankFirst, GameData.levelDefaultCoinRankSecond, GameData.levelDefaultCoinRankThird };
		int rank = GameData.selectedLevel.OverRank;
		int gold = GameData.selectedLevel.GetCoinCount + (rank >= 1 && rank <= 3 ? bounty[rank - 1] : 0);
		GameData.goldCount = CommonUtil.GetDataInt("GoldCount", 500);
		Interface.GoldChange(GameData.goldCount + gold, false, (ondone) => { });
	}

	/// <summary>
	/// To the level info of the next unlocked level, from where it is started; without one, back to the menu.
	/// </summary>
	public void NextLevel()
	{
		if (!seasonController.hasNextLevel())
		{
			BackMain();
			return;
		}
		CloseAll();
		seasonController.ToNextLevel();
		MenuRootController.instance.ShowMenu(MenuType.LEVEL_INFO);
	}

	/// <summary>
	/// Back to the main menu on the kept UI root: the garage, its camera and sound, and the menu music.
	/// </summary>
	public void BackMain()
	{
		CloseAll();
		SoundManager.instance.StopGameBackGroundMusic();
		SoundManager.instance.OpenListener();
		MotorCameraController.instance.gameObject.SetActive(true);
		GarageManager.instance.gameObject.SetActive(true);
		MenuRootController.instance.Show();
		SoundManager.instance.PlayMenuBackGroundMusic();
	}

	/// <summary>
	/// Stops the race scene (LMenuCallback) and leaves the race.
	/// </summary>
	void CloseAll()
	{
		if (doCloseAll != null)
		{
			doCloseAll();
		}
		GameData.isStartToPlay = false;
	}
}
