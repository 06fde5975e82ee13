/*
 * Routes UI events, raised as static delegates on PlayExeMessage, to gameplay objects reached
 * through GameStaticData's static fields. OnEnable subscribes each handler and OnDisable removes
 * the same set, so a disabled instance receives no further events. Removing with a freshly built
 * delegate works because delegate equality compares target and method. Pause and resume share
 * savedTime: OnPauseGame records Time.time, and OnResumeGame adds the elapsed pause to the race
 * manager's pauseTime for the listed level types. Every handler assumes the GameStaticData
 * references it touches are already set when its event arrives.
 */
using UnityEngine;
using UI;
public class LMenuCallback : MonoBehaviour
{
	private void OnEnable ()
	{
		// Each subscription here has a matching removal in OnDisable. A new event needs both
		// lines, or the delegate keeps referencing this component after it is disabled.
		PlayExeMessage.doChangeCamera += new PlayExeMessage.OnChangeCamera (OnChangeCamera);
		PlayExeMessage.doStartGame += new PlayExeMessage.OnStartGame (OnStartGame);
		PlayExeMessage.doPauseGame += new PlayExeMessage.OnPauseGame (OnPauseGame);
		PlayExeMessage.doResumeGame += new PlayExeMessage.OnResumeGame (OnResumeGame);
		PlayExeMessage.doResetGame += new PlayExeMessage.OnResetGame (OnResetGame);
		PlayExeMessage.doStartBrakeMotor += new PlayExeMessage.OnStartBrakeMotor (OnStartBrakeMotor);
		PlayExeMessage.doEndBrakeMotor += new PlayExeMessage.OnEndBrakeMotor (OnEndBrakeMotor);
		PlayExeMessage.doStartSpeedMotor += new PlayExeMessage.OnStartSpeedMotor (OnStartSpeedMotor);
		PlayExeMessage.doEndSpeedMotor += new PlayExeMessage.OnEndSpeedMotor (OnEndSpeedMotor);
		PlayExeMessage.doUseWeapon += new PlayExeMessage.OnUseWeapon (OnUseWeapon);
		PlayExeMessage.doUseMissile += new PlayExeMessage.OnUseMissile (OnUseMissile);
		PlayExeMessage.doCloseAll += new PlayExeMessage.OnCloseAll (OnCloseAll);
		PlayExeMessage.doUseSpeedMotor += new PlayExeMessage.OnUseSpeedMotor(OnUseSpeedMotor);
		PlayExeMessage.doUseAddNitro += new PlayExeMessage.OnUseAddNitro(OnUseAddNitro);
		PlayExeMessage.doUseShield += new PlayExeMessage.OnUseShield(OnUseShield);
	}

	/// <summary>
	/// Calls Open(true) on the player's shield trigger. MotorCollision checks whether that
	/// trigger's GameObject is active, both to skip high-speed crashes and to absorb weapon hits.
	/// </summary>
	private void OnUseShield(){
		GameStaticData.inputPlayer.shieldTrigger.Open (true);
	}
	private void OnDisable ()
	{
		PlayExeMessage.doChangeCamera -= new PlayExeMessage.OnChangeCamera (OnChangeCamera);
		PlayExeMessage.doStartGame -= new PlayExeMessage.OnStartGame (OnStartGame);
		PlayExeMessage.doPauseGame -= new PlayExeMessage.OnPauseGame (OnPauseGame);
		PlayExeMessage.doResumeGame -= new PlayExeMessage.OnResumeGame (OnResumeGame);
		PlayExeMessage.doResetGame -= new PlayExeMessage.OnResetGame (OnResetGame);
		PlayExeMessage.doStartBrakeMotor -= new PlayExeMessage.OnStartBrakeMotor (OnStartBrakeMotor);
		PlayExeMessage.doEndBrakeMotor -= new PlayExeMessage.OnEndBrakeMotor (OnEndBrakeMotor);
		PlayExeMessage.doStartSpeedMotor -= new PlayExeMessage.OnStartSpeedMotor (OnStartSpeedMotor);
		PlayExeMessage.doEndSpeedMotor -= new PlayExeMessage.OnEndSpeedMotor (OnEndSpeedMotor);
		PlayExeMessage.doUseWeapon -= new PlayExeMessage.OnUseWeapon (OnUseWeapon);
		PlayExeMessage.doUseMissile -= new PlayExeMessage.OnUseMissile (OnUseMissile);
		PlayExeMessage.doCloseAll -= new PlayExeMessage.OnCloseAll (OnCloseAll);
		PlayExeMessage.doUseSpeedMotor -= new PlayExeMessage.OnUseSpeedMotor(OnUseSpeedMotor);
		PlayExeMessage.doUseAddNitro -= new PlayExeMessage.OnUseAddNitro(OnUseAddNitro);
		PlayExeMessage.doUseShield -= new PlayExeMessage.OnUseShield(OnUseShield);
	}

	void Start ()
	{		
	}

	/// <summary>
	/// The amount is added to NitroPower as-is, with no clamping here; for example, 50 plus 30
	/// gives 80.
	/// </summary>
	private void OnUseAddNitro(float add) {
		GameStaticData.playerControl.NitroPower += add;
	}
	
	/// <summary>
	/// Toggles rather than sets, so two events in a row restore the starting value.
	/// </summary>
	private void OnUseSpeedMotor() {
		GameStaticData.inputPlayer.useSpeedMotor = !GameStaticData.inputPlayer.useSpeedMotor;
	}

	private void OnStartGame ()
	{		
		GameStaticData.racePrepare.StartRace ();	
	}
	/// <summary>
	/// Time.time at the last pause, read back by OnResumeGame to measure how long play was paused.
	/// </summary>
	private float savedTime;
	private void OnPauseGame ()
	{
		GameStaticData.pauseController.activatePause = true;
		savedTime = Time.time;
	}
	private void OnResumeGame ()
	{		
		// In the guide scene, after an attack guide step, turning is frozen and both
		// DisableFreezeTurn and ResetTimeScale run one second later. Unity's Invoke counts scaled
		// time, so the delay stretches or stalls with Time.timeScale.
		if(GameData.isInGuideScene && HelpTrigger.lastType == GuideType.ATTACK){
			HelpTrigger.freezeTurn = true;
			Invoke("DisableFreezeTurn",1);
			Invoke("ResetTimeScale",1);
		}
		GameStaticData.pauseController.activatePause = false;
		// Only these level types move the race clock; any other type leaves pauseTime unchanged.
		// For example, pausing at 40.0 and resuming at 52.5 adds 12.5.
		switch(GameData.selectedLevel.levelType){
		case LevelType.CompetitionClassic:
		case LevelType.CompetitionFence:
		case LevelType.Classic:
		case LevelType.Knockout:
		case LevelType.Fence:
		case LevelType.Guide:
			GameStaticData.myRaceManager.pauseTime += Time.time - savedTime;
			break;
		}
		if(GameData.isInGuideScene){
			GameStaticData.motorCamera.luminaceInHelp.enabled = false;
		}
		IsEnableAudio.ResumeCheck();
	}
	private void DisableFreezeTurn(){
		HelpTrigger.freezeTurn = false;
	}
	private void ResetTimeScale(){
		Time.timeScale = 1;
	}

	private void OnResetGame ()
	{
		// Reset requests are ignored while the player is crashed.
		if (!GameStaticData.inputPlayer.isCrash) {
			GameStaticData.inputPlayer.Reset (false);
			GameStaticData.inputPlayer.EnableResetSprint ();
		}
	}
	private void OnChangeCamera ()
	{
		GameStaticData.motorCamera.ChangeCamera ();
	}
	private void OnStartBrakeMotor ()
	{
		GameStaticData.inputPlayer.Brake = true;
	}
	private void OnEndBrakeMotor ()
	{
		GameStaticData.inputPlayer.Brake = false;
	}
	private void OnStartSpeedMotor ()
	{
		GameStaticData.inputPlayer.Nitro = true;
	}
	private void OnEndSpeedMotor ()
	{
		GameStaticData.inputPlayer.Nitro = false;
	}
	private void OnUseWeapon ()
	{		
		// The attack goes through the motor FSM as an ATTACK event, so the FSM's current state
		// decides whether anything happens.
		GameStaticData.inputPlayer.fsm.processEvent (MotorFSM.Event.ATTACK, null);
	}
	private void OnUseMissile ()
	{		
		GameStaticData.inputPlayer.ShootMissile ();
	}
	private void OnCloseAll ()
	{		
		// Stops the game loop's objects and empties the AI list and the elimination racers, so
		// neither list still holds racers after closing.
		GameStaticData.gameDestoryController.activatePause = true;
		GameStaticData.motorCamera.gameObject.SetActive (false);	
		GameStaticData.miniMapCamera.camera.enabled = false;
		GameStaticData.ais.Clear();		
		EliminateRank.Instance().racers.Clear();
	}
}
