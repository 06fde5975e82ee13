using System;
using UnityEngine;

/// <summary>
/// The motor's inputs and state: player or AI, brake and nitro, crash and reset, the weapon, missile and shield. The
/// player's motor registers itself in GameStaticData; an AI takes part while the level's player count allows.
/// </summary>
public class MotorInput : MonoBehaviour
{
	public bool isPlayer;
	public ShieldTrigger shieldTrigger;
	public PlayerSkin playerSkin;
	public GameObject weapon;
	public GameObject missile;
	public float recoverTime = 2;

	[NonSerialized]
	public MotorControl control;
	[NonSerialized]
	public MotorFSM fsm;
	[NonSerialized]
	public bool isCrash;
	[NonSerialized]
	public bool Brake;
	[NonSerialized]
	public bool Nitro;
	[NonSerialized]
	public bool useSpeedMotor;
	[NonSerialized]
	public bool forceNitro;

	void Awake()
	{
		control = GetComponent<MotorControl>();
		fsm = new MotorFSM(this);
		if (isPlayer)
		{
			GameStaticData.player = gameObject;
			GameStaticData.inputPlayer = this;
			GameStaticData.playerControl = control;
			GameStaticData.playerDetail = GetComponent<RacingGameKit.Racer_Register>();
		}
		else if (GameStaticData.ais.Count + 1 < GameData.selectedLevel.CurrentPlayerCount)
		{
			GameStaticData.ais.Add(this);
		}
		else
		{
			gameObject.SetActive(false);
		}
	}

	void OnDestroy()
	{
		GameStaticData.ais.Remove(this);
		EliminateRank.Instance().racers.Remove(this);
	}

	void Update()
	{
		if (isPlayer && GameData.useShieldCDTime > 0)
		{
			GameData.useShieldCDTime -= Time.deltaTime;
		}
	}

	public void Crash()
	{
		isCrash = true;
		control.speed = 0;
		Invoke("Recover", recoverTime);
	}

	void Recover()
	{
		Reset(false);
	}

	/// <summary>
	/// Puts the motor back on its wheels, standing still.
	/// </summary>
	public void Reset(bool crash)
	{
		isCrash = crash;
		control.speed = 0;
		playerSkin.transform.localEulerAngles = Vector3.zero;
	}

	/// <summary>
	/// A short free sprint after a reset.
	/// </summary>
	public void EnableResetSprint()
	{
		forceNitro = true;
		Invoke("EndResetSprint", 2);
	}

	void EndResetSprint()
	{
		forceNitro = false;
	}

	/// <summary>
	/// The weapon's trigger is out for half a second; a motor it touches gets the hit as a trigger message.
	/// </summary>
	public void Attack()
	{
		weapon.SetActive(true);
		Invoke("EndAttack", 0.5f);
	}

	void EndAttack()
	{
		weapon.SetActive(false);
	}

	public void ShootMissile()
	{
		missile.SetActive(true);
		Invoke("EndMissile", 2);
	}

	void EndMissile()
	{
		missile.SetActive(false);
	}
}
