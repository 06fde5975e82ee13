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
	/// The race kit's finish. A level race keeps the level's best rank and record time (a podium place only) and its
	/// finished tasks, pays its gold (rollers, spirals, every three knock-downs; for a podium place its bounty,
	/// a race without damage and a new record; the Chain's bonus on all) and counts for the missions; stars are
	/// recomputed and all of it goes to the server. The guide race pays its reward once; a competition race's
	/// time and motor go to the server.
	/// </summary>
	public void GameOver()
	{
		LevelData level = GameData.selectedLevel;
		if (level.levelType == LevelType.Guide && !GameData.hasGetGuideReward)
		{
			UserAllInfo.allInfo.settingDatas.hasGetGuideReward = GameData.hasGetGuideReward = true;
			Interface.GoldChange(GameData.goldCount + GameData.guideGoldCount);
			Interface.DiamondChange(GameData.diamondCount + GameData.guideDiamondCount);
			Interface.RecordChange();
		}
		if (level.levelType == LevelType.CompetitionClassic || level.levelType == LevelType.CompetitionFence)
		{
			Interface.PostCompResult(GameData.selectedComp.actId, GameData.selectedMotor.motorIndex, level.OverTime);
		}
		if (level.levelType != LevelType.Classic && level.levelType != LevelType.Fence && level.levelType != LevelType.Knockout)
		{
			return;
		}
		LevelSaveData save = UserAllInfo.allInfo.seasonDatas[level.seasonIndex].levelDatas[level.levelIndex];
		int[] bounty = { GameData.levelDefaultCoinRankFirst, GameData.levelDefaultCoinRankSecond, GameData.levelDefaultCoinRankThird };
		level.GetCoinCount += level.RollerCount * GameData.levelDefaultCoinRoller + level.SpiralCount * GameData.levelDefaultCoinSpiral +
			level.KnockedCount / 3 * GameData.levelDefaultCoinKnocked;
		if (level.isFail)
		{
			TalkingDataAnalytics.FailLevel(level);
		}
		else
		{
			level.GetCoinCount += bounty[level.OverRank - 1] + (level.DamageCount == 0 ? GameData.levelDefaultCoinNoDamage : 0);
			if (save.recordTime <= 0 || level.OverTime < save.recordTime)
			{
				save.recordTime = level.OverTime;
				level.GetCoinCount += GameData.levelDefaultCoinRecordTime;
			}
			save.playerRank = save.playerRank > 0 ? Mathf.Min(save.playerRank, level.OverRank) : level.OverRank;
			// The pass-level missions count first places (MissionShowController: 获得第一名).
			MissionDataCollector.CollectPassLevel(level.OverRank == 1 ? 1 : 0);
			MissionDataCollector.CollectDailyPassLevel(level.OverRank == 1 ? 1 : 0);
			TalkingDataAnalytics.CompletedLevel(level);
		}
		if (GameData.selectedProp.isCoin)
		{
			level.GetCoinCount = (int)(level.GetCoinCount * (1 + GameData.selectedProp.coinValue / 100));
		}
		// The counts in TaskType's order: Roller, Spiral, Knocked, GetCoin, NoDamage.
		int[] counts = { level.RollerCount, level.SpiralCount, level.KnockedCount, level.GetCoinCount, level.DamageCount == 0 ? 1 : 0 };
		for (int i = 0; i < level.tasks.Length; i++)
		{
			save.tasks[i].isFinished |= counts[(int)level.tasks[i].type] >= level.tasks[i].exeCount;
		}
		MissionDataCollector.CollectCoinGet(level.GetCoinCount);
		MissionDataCollector.CollectRoller(level.RollerCount);
		MissionDataCollector.CollectSpiral(level.SpiralCount);
		GameData.LoadLevelData();
		Interface.GoldChange(GameData.goldCount + level.GetCoinCount);
		Interface.RecordChange();
	}

	/// <summary>
	/// After a video ad the race's gold is paid once more.
	/// </summary>
	public void ReceiveDoubleGold()
	{
		Interface.GoldChange(GameData.goldCount + GameData.selectedLevel.GetCoinCount);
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
