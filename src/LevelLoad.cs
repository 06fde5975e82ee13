/*
 * Runs the loading step between the menu and a race, but only while the menu is in START_LOAD. On
 * enable it starts the race start sound and the loadScene coroutine. loadScene resets the per-race
 * data in GameData (level counters, motor stats, hire and weapon charges, prop bonuses) and then
 * loads the level scene asynchronously. While isPlaySound is true, Update keeps scene activation
 * switched off; FinishStartSound, invoked once the sound's delay has passed, switches it back on.
 * When the load completes, Update turns off the menu camera and its listener and shows guideBoard
 * for guide levels.
 */
using UnityEngine;
using System.Collections;

public class LevelLoad : MonoBehaviour {
	/// <summary>
	/// loadScene copies this into GameData.selectedProp before the motor setup reads it and the
	/// weapon setup adds to it.
	/// </summary>
	public PropSelectedInfo selectedProp;
	public GameObject guideBoard;
	
	/// <summary>
	/// Stays null until loadScene has waited one frame and started the load, so Update and
	/// FinishStartSound both check it first.
	/// </summary>
	AsyncOperation asyncOP;
	/// <summary>
	/// True from OnEnable until FinishStartSound runs; while it is set, Update keeps scene
	/// activation off.
	/// </summary>
	bool isPlaySound;
	
	void OnEnable(){
		if(MenuRootController.instance.currentType() != MenuType.START_LOAD){
			return;
		}
		Application.targetFrameRate = 60;
		asyncOP = null;
		SoundManager.instance.StopMenuBackGroundMusic();
		isPlaySound = true;
		// The value PlayStartRace returns is the Invoke delay in seconds. If FinishStartSound
		// fires before asyncOP exists, only isPlaySound is cleared, and the new load keeps Unity's
		// default of allowing activation.
		Invoke("FinishStartSound", SoundManager.instance.PlayStartRace());
		StartCoroutine(loadScene());
		if(!GameData.hasBuyFirstSpree){
			BillingManager.ShowBannerAds();
		}
	}
	
	void OnDisable(){
		if(!GameData.hasBuyFirstSpree){
			BillingManager.HideBannerAds();
		}
	}
	
	void Update(){
		if(MenuRootController.instance.currentType() != MenuType.START_LOAD){
			return;
		}
		if(asyncOP != null){
			// Unity holds progress below 1 while activation is off, so this branch runs only after
			// activation has been allowed, and then on every later frame.
			if(asyncOP.progress >= 1.0f){
				//关闭初始画面
				MotorCameraController.instance.gameObject.SetActive(false);
				SoundManager.instance.CloseListener();
				//显示新手教学框
				guideBoard.SetActive(GameData.selectedLevel.levelType == LevelType.Guide);
			}
			// A new load starts with activation allowed, so it is cleared again on each frame
			// while the sound still plays.
			if(isPlaySound && asyncOP.allowSceneActivation){
				asyncOP.allowSceneActivation = false;
			}
		}
	}
	//声音演播放完，加载完关卡
	public void FinishStartSound(){
		if(asyncOP != null){
			asyncOP.allowSceneActivation = true;
		}
		isPlaySound = false;
	}
	
	IEnumerator loadScene(){
		// Waits one frame before any setup, so asyncOP stays null for at least that frame.
		yield return 0;
		if(GameData.selectedLevel.levelType == LevelType.Guide){
			GameData.isInGuideScene = true;
		}
		
		TalkingDataAnalytics.BeginLevel(GameData.selectedLevel);
		GameData.isStartToPlay = true;
		// Clears any held turn input so that button steering starts out neutral.
		if(GameData.isButtonMode){
			GameData.isTurnLeft = false;
			GameData.isTurnRight = false;
		}
		GameData.isWarning = false;
		
		// Must be set before InitMotorInfo, which reads isPerformance, and before InitWeaponInfo,
		// which adds to the prop values.
		GameData.selectedProp = selectedProp;
		GameData.selectedProp.InitSeletedProps();
		InitLevelInfo();
		InitMotorInfo();
		if(GameData.selectedLevel.levelType != LevelType.Guide){
			InitWeaponInfo();
		}
		Interface.RecordChange();
		// Restores normal time before the level scene is loaded.
		Time.timeScale = 1.0f;
		asyncOP = Application.LoadLevelAsync(GameData.selectedLevel.levelScene);
		yield return asyncOP;
	}
	
	void InitLevelInfo(){
		// Counters start at zero and the lap at 1. CurrentRank and OverRank start at the player
		// count, which is last place: with 8 players both start at 8.
		GameData.selectedLevel.CountDownTime = 4;
		
		GameData.selectedLevel.DamageCount = 0;
		GameData.selectedLevel.SpiralCount = 0;
		GameData.selectedLevel.RollerCount = 0;
		GameData.selectedLevel.KnockedCount = 0;
		GameData.selectedLevel.GetCoinCount = 0;
		GameData.selectedLevel.CurrentSpeed = 0;
		GameData.selectedLevel.CurrentLap = 1;
		GameData.selectedLevel.CurrentPlayerCount = GameData.selectedLevel.GetPlayerCount();
		GameData.selectedLevel.CurrentRank = GameData.selectedLevel.GetPlayerCount();
		GameData.selectedLevel.CurrentTime = 0;
		GameData.selectedLevel.CurrentNitrogenCount = 0;
		GameData.selectedLevel.CurrentCountDownTime = 25.0f;
		GameData.selectedLevel.OverRank = GameData.selectedLevel.GetPlayerCount();
		GameData.selectedLevel.OverTime = 0;
		
		GameData.selectedLevel.isResetGame = false;
		GameData.selectedLevel.isWrongWay = false;
		GameData.selectedLevel.isPrewarm = true;
		
		// The race starts marked as failed and stays that way unless something changes it during
		// play.
		GameData.selectedLevel.isFail = true;
	}
	
	void InitMotorInfo(){
		// Guide levels ignore the menu's choice and keep whatever motor GameData.selectedMotor
		// already holds.
		if(GameData.selectedLevel.levelType != LevelType.Guide){
			GameData.selectedMotor = MotorShowController.instance.SelectedMotor();
		}
		// Units 0 to 3 feed the engine, brake, nitrogen and tire values in turn, each read at the
		// unit's current grade.
		GameData.selectedMotor.CurrentEngineValue = GameData.selectedMotor.motorUnits[0].unitGradeInfos[GameData.selectedMotor.motorUnits[0].unitGrade].unitValue;
		// Example: a unit value of 200 gives (1 + 0.2) × 500 = 600.
		GameData.selectedMotor.CurrentBrakeValue = (1+GameData.selectedMotor.motorUnits[1].unitGradeInfos[GameData.selectedMotor.motorUnits[1].unitGrade].unitValue/1000.0f)*500.0f;
		// Scales the engine value computed just above, before any performance bonus: a unit value
		// of 50 with an engine of 100 gives 150.
		GameData.selectedMotor.CurrentNitrogenValue = (1+GameData.selectedMotor.motorUnits[2].unitGradeInfos[GameData.selectedMotor.motorUnits[2].unitGrade].unitValue/100.0f)*
								GameData.selectedMotor.CurrentEngineValue;
		// Falls linearly with unit 1's grade: a baseMissRate of 0.05 and a grade of 4 give 1 − 0.2
		// = 0.8.
		GameData.selectedMotor.CurrentMissRate = 1.0f - GameData.baseMissRate*GameData.selectedMotor.motorUnits[1].unitGrade;
		// A performance prop multiplies all three values by the same factor; a performanceValue of
		// 10 gives ×1.1. The tire value is set after this and is not scaled.
		if(GameData.selectedProp.isPerformance){
			GameData.selectedMotor.CurrentEngineValue *= 1+GameData.selectedProp.performanceValue/100.0f;
			GameData.selectedMotor.CurrentBrakeValue *= 1+GameData.selectedProp.performanceValue/100.0f;
			GameData.selectedMotor.CurrentNitrogenValue *= 1+GameData.selectedProp.performanceValue/100.0f;
		}
		//租用的车辆扣除使用次数
		if(GameData.selectedLevel.levelType != LevelType.Guide && 
			GameData.selectedMotor.isLock && GameData.selectedMotor.isHired){
			// The stored hire count is read again, lowered by one, and written to GameData,
			// UserAllInfo and storage so all three agree.
			GameData.motorDatas[GameData.selectedMotor.motorIndex].hiredTimes = 
				CommonUtil.GetDataInt("Motor"+GameData.selectedMotor.motorIndex+"HiredTimes",0);
			GameData.motorDatas[GameData.selectedMotor.motorIndex].hiredTimes --;
			TalkingDataAnalytics.ItemUse("租用摩托:"+GameData.selectedMotor.motorName);
			
			UserAllInfo.allInfo.motorDatas[GameData.selectedMotor.motorIndex].hiredTimes = GameData.motorDatas[GameData.selectedMotor.motorIndex].hiredTimes;
			CommonUtil.SetDataInt("Motor"+GameData.selectedMotor.motorIndex+"HiredTimes",
				GameData.motorDatas[GameData.selectedMotor.motorIndex].hiredTimes, true);
			// At zero or below the hire ends, and the hired flag is cleared in memory and in
			// storage.
			if(GameData.motorDatas[GameData.selectedMotor.motorIndex].hiredTimes <= 0){
				GameData.motorDatas[GameData.selectedMotor.motorIndex].isHired = UserAllInfo.allInfo.motorDatas[GameData.selectedMotor.motorIndex].isHired = false;
				CommonUtil.SetDataBool("Motor"+GameData.selectedMotor.motorIndex+"Hired", false);
			}
		}else{
			// Reached for guide levels and for any motor that is not both locked and hired; it
			// only records the use.
			TalkingDataAnalytics.ItemUse("购买摩托:"+GameData.selectedMotor.motorName);
		}
			
		GameData.selectedMotor.CurrentTireValue = GameData.selectedMotor.motorUnits[3].unitGradeInfos[GameData.selectedMotor.motorUnits[3].unitGrade].unitValue;
	}
	
	void InitWeaponInfo(){
		GameData.selectedWeapon = WeaponSelectController.instance.SelectedWeapon();
		//扣除武器次数（未购买的情况下）
		if(!GameData.selectedWeapon.isForever){
			if(GameData.randomProp == null || GameData.randomProp.type != PropType.Weapon){
				// Same pattern as the hire count: read from storage, lower by one, then write to
				// GameData, UserAllInfo and storage.
				GameData.weaponDatas[GameData.selectedWeapon.weaponIndex].weaponCount = 
					CommonUtil.GetDataInt("Weapon"+GameData.selectedWeapon.weaponIndex+"Count",0);
				GameData.weaponDatas[GameData.selectedWeapon.weaponIndex].weaponCount --;
				UserAllInfo.allInfo.weaponDatas[GameData.selectedWeapon.weaponIndex].weaponCount = GameData.weaponDatas[GameData.selectedWeapon.weaponIndex].weaponCount;
				CommonUtil.SetDataInt("Weapon"+GameData.selectedWeapon.weaponIndex+"Count", 
					GameData.weaponDatas[GameData.selectedWeapon.weaponIndex].weaponCount,true);
				TalkingDataAnalytics.ItemUse(GameData.selectedWeapon.type);
			}
		}
		
		//武器使用初始化
		switch(GameData.selectedWeapon.type){
			// Each weapon adds its bonus on top of what InitSeletedProps set; weapon types not
			// listed add nothing here.
			case WeaponType.Bat:
				GameData.selectedProp.isNitrogen = true;
				GameData.selectedProp.nitrogenValue += 30.0f;
				break;
			case WeaponType.Chain:
				GameData.selectedProp.isCoin = true;
				GameData.selectedProp.coinValue +=20.0f;
				break;
			case WeaponType.Cactus:
				GameData.selectedProp.isAutoNitrogen = true;
				break;
		}
		//额外赠送20单位氮气
		GameData.selectedProp.nitrogenValue += GameData.baseNitrogenValue;
	}
}
