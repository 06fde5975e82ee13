using System.Collections.Generic;
using UnityEngine;
using RacingGameKit;

/// <summary>
/// The objects of the loaded race scene, set by its scripts when they wake, for the scripts that reach them from
/// elsewhere (LMenuCallback, the camera, the lap and minimap displays).
/// </summary>
public static class GameStaticData
{
	public static GameObject player;
	public static MotorInput inputPlayer;
	public static MotorControl playerControl;
	public static List<MotorInput> ais = new List<MotorInput>();
	public static Race_Manager raceManager;
	public static Race_Manager myRaceManager;
	public static Racer_Register playerDetail;
	public static RacePrepare racePrepare;
	public static PauseController pauseController;
	public static PauseController gameDestoryController;
	public static MotorCamera motorCamera;
	public static GameObject miniMapCamera;
}
