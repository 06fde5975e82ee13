/*
 * Handles a bike's physical contacts and trigger entries for both the player and AI. High-speed
 * hits on crash-tagged objects, or weapon hits that pass the random check, crash the bike unless
 * its shield object is active. Sparks appear only on the player's box-collider contacts. Other
 * triggers play the nitro sound or start flight, and a weapon hit may also reward the attacking
 * player or eliminate the bike in knockout levels.
 */
using UnityEngine;
using UI;
public class MotorCollision : MonoBehaviour
{
	MotorControl motorControl;
	MotorInput input;
	public GameObject glassEffect;
	public GameObject metalFireEffect;
	public AudioSource bodyAudioSource;
	public AudioSource playerAudioSource;
	public AudioClip nitroCanAudio;
	public AudioClip hardCrash;
	public AudioClip lowCrash;
	public AudioClip die;
	// Use this for initialization
	void Start ()
	{
		motorControl = GetComponent<MotorControl> ();
		input = GetComponent<MotorInput> ();
	}

	void OnCollisionEnter (Collision other)
	{
		// Contacts are ignored while already crashed or before the race starts.
		if (input.isCrash || GameStaticData.myRaceManager.raceState == RaceState.WaitForStart) {
			return;		
		}
		// At speed 80 or below, or with the shield object active, any contact only plays the low
		// crash sound.
		if(motorControl.speed > 80 && !input.shieldTrigger.gameObject.activeSelf){
			if (input.isPlayer) {
				if (other.gameObject.CompareTag ("ObstacleCrash")) {
					bodyAudioSource.PlayOneShot(hardCrash);
					playerAudioSource.PlayOneShot(die);					
					motorControl.input.Crash ();
					if(GameData.isShockOpened)
						Handheld.Vibrate();
					PlayExeMessage.instance.CollectDamage();
					GameStaticData.motorCamera.ShakeCamera();
				} else if (other.gameObject.CompareTag ("Wall")) {
					bodyAudioSource.PlayOneShot(lowCrash);
					
				} else if (other.gameObject.CompareTag ("OBSTACLE")) {
					bodyAudioSource.PlayOneShot(lowCrash);
				}
			} else {//AI
				if (other.gameObject.CompareTag ("AI")) {
					bodyAudioSource.PlayOneShot(lowCrash);
				} else if (other.gameObject.CompareTag ("ObstacleCrash")) {
					motorControl.input.Crash ();
					bodyAudioSource.PlayOneShot(hardCrash);
					playerAudioSource.PlayOneShot(die);
				} else if (other.gameObject.CompareTag ("Wall")) {
					bodyAudioSource.PlayOneShot(lowCrash);
					
				} else if (other.gameObject.CompareTag ("OBSTACLE")) {
					bodyAudioSource.PlayOneShot(lowCrash);
				}else if(other.gameObject.CompareTag("Player")){
					bodyAudioSource.PlayOneShot(lowCrash);
				}
			}
		}
		else{
			bodyAudioSource.PlayOneShot(lowCrash);
		}
	}
	
	void OnCollisionStay (Collision other)
	{
		if (!input.isPlayer) {
			return;
		}
		// Effects appear only when the first contact is on one of this object's BoxColliders.
		if (other.contacts.Length == 0) {
			return;		
		}
		var contactCollider = other.contacts[0].thisCollider;
		if (contactCollider.GetType () != typeof(BoxCollider)) {
			return;		
		}
		if (rigidbody.velocity.magnitude > 10) {
			glassEffect.SetActive (true);
			glassEffect.transform.position = other.contacts[0].point;
			glassEffect.transform.rotation = Quaternion.LookRotation(other.contacts [0].normal * -1f);
			metalFireEffect.SetActive (true);
			metalFireEffect.transform.position = other.contacts [0].point;
			metalFireEffect.transform.rotation = Quaternion.LookRotation(other.contacts [0].normal * -1f);
		} else {
			glassEffect.SetActive (false);
			metalFireEffect.SetActive (false);
		}
	}
	
	
	void OnCollisionExit (Collision other)
	{
		if (!input.isPlayer) {
			return;
		}
		
		glassEffect.SetActive (false);
		metalFireEffect.SetActive (false);
	}
	
	void OnTriggerEnter (Collider other)
	{		
		if (other.CompareTag ("NitroCan")) {
			if(!GameData.isEffectPaused){
				bodyAudioSource.PlayOneShot(nitroCanAudio);
			}
		} else if (other.CompareTag ("FlyTrigger")) {
			
			motorControl.input.fsm.processEvent (MotorFSM.Event.START_FLY, null);

		} else if (other.gameObject.CompareTag ("WeaponTrigger")) {

			// A bike's own weapon is ignored by comparing root objects.
			if(other.gameObject.transform.root.gameObject.Equals(this.gameObject)){
				return;
			}
			// A hit lands only when Random.value is below CurrentMissRate; at 0.3, about 30% land.
			// The rate comes from GameData.selectedMotor for every bike, AI included.
			if(Random.value >= GameData.selectedMotor.CurrentMissRate){
				return;
			}
			// An active shield absorbs the hit by closing, with no crash.
			if(motorControl.input.shieldTrigger.gameObject.activeSelf){
				motorControl.input.shieldTrigger.Open(false);
			}
			else{
				motorControl.input.fsm.processEvent (MotorFSM.Event.CRASH, null);
				if(GameData.isInGuideScene){
					motorControl.input.playerSkin.hurtLeft = other.gameObject.GetComponent<WeaponTrigger>().isLeft;
					motorControl.input.playerSkin.Crash();
				}
				bodyAudioSource.PlayOneShot(hardCrash);
				playerAudioSource.PlayOneShot(die);
				if(motorControl.input.isPlayer){
					PlayExeMessage.instance.CollectDamage();
				}
				// The attacker is found from the weapon's root; if it is the player, it gains 30
				// nitro and the camera plays the crash look.
				MotorInput mi = other.transform.root.gameObject.GetComponent<MotorInput>();
				if(mi && mi.isPlayer){
					PlayExeMessage.instance.CollectKnocked();
					mi.control.NitroPower += 30;
					GameStaticData.motorCamera.LookAtCrash(transform.position, other.gameObject.GetComponent<WeaponTrigger>().isLeft);
				}				
				switch(GameData.selectedLevel.levelType){
				case LevelType.Knockout:
				case LevelType.MultiplayerKnockout:					
					// Elimination is skipped while the race manager's isPrewarm is set.
					if (!GameStaticData.myRaceManager.isPrewarm) {
						EliminateRank.Instance().EliminateThis(motorControl.input, true);
					}
					break;
				}
			}
		}
	}

	void ResetTimeScale(){
		Time.timeScale = 1;
	}
}
