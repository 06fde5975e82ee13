using System;
using UnityEngine;

/// <summary>
/// The motor's drive. No physics is rebuilt: while the race runs the motor goes straight ahead at its speed, which
/// moves toward the top speed (the nitro speed while nitro burns, none when crashed or braking). The player's speeds
/// and nitro come from the selected motor and props.
/// </summary>
public class MotorControl : MonoBehaviour
{
	public float maxSpeed = 100;
	public float nitroSpeed = 130;
	public float acceleration = 40;
	public float nitroBurn = 20;

	[NonSerialized]
	public MotorInput input;
	[NonSerialized]
	public float speed;
	[NonSerialized]
	public int currentGear;
	[NonSerialized]
	public bool roll;
	[NonSerialized]
	public bool isNowNitro;
	[NonSerialized]
	public float NitroPower;

	void Awake()
	{
		input = GetComponent<MotorInput>();
	}

	void Start()
	{
		if (input.isPlayer)
		{
			maxSpeed = GameData.selectedMotor.CurrentEngineValue;
			nitroSpeed = GameData.selectedMotor.CurrentNitrogenValue;
			NitroPower = GameData.selectedProp.nitrogenValue;
		}
	}

	void Update()
	{
		if (GameStaticData.myRaceManager.raceState != RaceState.Started || GameStaticData.pauseController.activatePause)
		{
			return;
		}
		// Forced nitro (a sprint) is free; otherwise nitro burns NitroPower, and the nitro button's use ends when it
		// runs out.
		isNowNitro = !input.isCrash && (input.forceNitro || (input.Nitro || input.useSpeedMotor) && NitroPower > 0);
		if (isNowNitro && !input.forceNitro)
		{
			NitroPower = Mathf.Max(0, NitroPower - nitroBurn * Time.deltaTime);
			input.useSpeedMotor = input.useSpeedMotor && NitroPower > 0;
		}
		float target = input.isCrash || input.Brake ? 0 : isNowNitro ? nitroSpeed : maxSpeed;
		speed += Mathf.Clamp(target - speed, -acceleration, acceleration) * Time.deltaTime;
		currentGear = 1 + (int)(speed / 40);
		transform.position += transform.forward * speed * Time.deltaTime;
		if (input.isPlayer)
		{
			GameData.selectedLevel.CurrentSpeed = (int)speed;
			GameData.selectedLevel.CurrentNitrogenCount = NitroPower;
		}
	}

	// Touching down ends a flight.
	void OnCollisionEnter(Collision other)
	{
		roll = false;
	}
}
