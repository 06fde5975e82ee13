/*
 * Drives the race camera. While the race waits to start, it sweeps between the two transforms of a
 * StartPos. Afterwards it chases the player using a preset picked by a saved index, or blends
 * toward a help-scene camera when one is set. ApplyEffect then adjusts saturation, field of view,
 * wind, blur, glass and shake from the bike's state. LookAtCrash starts an Invoke chain that slows
 * time and restores it in steps.
 */
using UnityEngine;

[System.Serializable]
public class CameraPos
{
	public float height;
	public float distance;
	public float angle;
}

public class MotorCamera : MonoBehaviour
{
	private Transform target;
	private MotorControl carScript;
	/// <summary>
	/// Index into cameraPos, saved under the PlayerPrefs key "cameraPos". Start uses the saved
	/// value directly, so the array needs an entry for any saved index.
	/// </summary>
	int Switch;
	
	float yVelocity;
	float distance = 5;
	float haight = 5;
	float Angle = 20;
	float backAngle;
	
	public CameraPos[] cameraPos;

	Camera helpSceneCamera;
	bool isshakeCamera;
	float shakePercentage = 3;

	bool lookAtCrash;
	bool hurtLeft;
	
	public GameObject windEffect;
	public CC_RadialBlur nitroBlur;
	public GameObject crashParticle;
	public GlassBroken glassBrokenEffect;
	public SimpleLuminance luminance;
	public SimpleLuminance luminaceInHelp;

	StartPos pos;
	float t;

	void Start()
	{
		GameStaticData.motorCamera = this;
		Switch = PlayerPrefs.GetInt ("cameraPos", 0);
		distance = cameraPos[Switch].distance;
		Angle = cameraPos[Switch].angle;
		haight = cameraPos [Switch].height;
		windEffect.SetActive(false);
	}

	public void SetCountDownCameraPos(StartPos pos){	
		t = 0;
		this.pos = pos;
	}

	void LateUpdate()
	{
		if (GameStaticData.myRaceManager.raceState == RaceState.WaitForStart) {
			// The first frame without a StartPos only picks the default one, and the sweep begins
			// on the next frame.
			if(pos == null){
				pos = DefaultStartPos.defaultStartPos;
				return;
			}
            transform.position = Vector3.Lerp(pos.posFrom.position, pos.posTo.position, t);
            transform.rotation = Quaternion.Lerp(pos.posFrom.rotation, pos.posTo.rotation, t);
			// Advances per frame, not per second: at 0.004 the sweep takes 250 frames, and Lerp
			// clamps t, so the camera rests at posTo afterwards.
			t += 0.004f;
		}
		else {
			// When the target is missing, the references are fetched and following starts on the
			// next frame.
			if (!target) {
				target = GameStaticData.player.transform;
				carScript = GameStaticData.playerControl;
				return;
			}
			
			if(helpSceneCamera != null){
				transform.position = Vector3.Lerp(transform.position, helpSceneCamera.transform.position, 0.05f);
				transform.eulerAngles = Vector3.Lerp(transform.eulerAngles, helpSceneCamera.transform.eulerAngles, 0.05f);
				camera.fieldOfView = Mathf.Lerp(camera.fieldOfView, helpSceneCamera.fieldOfView, 0.05f);
			}else{
				// Each frame closes 10% of the gap to the preset, so a camera change eases in; for
				// example, distance 5 toward 8 goes 5.3, then 5.57.
				distance = Mathf.Lerp (distance, cameraPos [Switch].distance, 0.1f);
				Angle = Mathf.Lerp (Angle, cameraPos [Switch].angle, 0.1f);
				haight = Mathf.Lerp (haight, cameraPos [Switch].height, 0.1f);
				
				// && binds tighter than ||, so either reversing faster than 2 or a crash look
				// alone swings the camera 127 degrees, with the side set by hurtLeft.
				if (carScript.currentGear == 0 && carScript.speed > 2f || lookAtCrash) {
					backAngle = hurtLeft ? -127f : 127f;
				} else {
					backAngle = 0;
				}
				float yAngle; 
				// While rolling, the target yaw equals the current yaw, so the heading holds
				// still.
				if (carScript.roll) {
					yAngle = Mathf.SmoothDampAngle (transform.eulerAngles.y, transform.eulerAngles.y, ref yVelocity, lookAtCrash ? 0.05f : 0.3f);
				} else {
					yAngle = Mathf.SmoothDampAngle (transform.eulerAngles.y, target.eulerAngles.y + backAngle, ref yVelocity, lookAtCrash ? 0.05f : 0.3f);					
				}

				Vector3 position = target.position;
				
				position += Quaternion.Euler (Angle, yAngle, 0) * new Vector3 (0.0f, 0.0f, -distance);
				transform.eulerAngles = new Vector3 (Angle, yAngle, 0);
				
				Vector3 direction = transform.rotation * -Vector3.forward;
				
				// The final position comes from rotation, height and distance; the position
				// computed above is not used.
				transform.position = target.position + new Vector3 (0, haight, 0) + direction * distance;	
				
				// ApplyEffect runs next and lerps the field of view 10% toward its target,
				// starting from this 60.
				if(lookAtCrash){					
					camera.fieldOfView = 60;
				}
				ApplyEffect();
			}
		}
	}

	void ApplyEffect(){

		if(carScript.input.isCrash && luminance){
			luminance.enabled = true;
			luminance.saturation = Mathf.Lerp(luminance.saturation, 0.25f, 0.1f);
		}
		else if(luminance){
			if(carScript.isNowNitro){
				luminance.enabled = true;
				luminance.saturation = Mathf.Lerp(luminance.saturation, 1.5f, 0.1f);
			}
			else{
				luminance.saturation = Mathf.Lerp(luminance.saturation, 1f, 0.1f);
				// Once saturation is back near 1 (between 0.9 and 1.1), the effect is switched
				// off.
				if(luminance.saturation > 0.9f && luminance.saturation < 1.1f){
					luminance.enabled = false;
				}
			}
		}
		if(carScript.isNowNitro){
			camera.fieldOfView = Mathf.Lerp (camera.fieldOfView, carScript.input.forceNitro ? 110 : 100, 0.1f);
			windEffect.SetActive(true);
		}else{
			// Field of view follows speed: 150 gives 85, and anything from 200 up is clamped to
			// 90.
			camera.fieldOfView = Mathf.Lerp (camera.fieldOfView, Mathf.Clamp(carScript.speed / 10 + 70, 70, 90),0.1f);
			if(carScript.speed > 100){
				windEffect.SetActive(true);
			}else{
				windEffect.SetActive(false);
			}
		}
		
		if(carScript.input.isCrash){
			glassBrokenEffect.enabled = true;
		}else{
			glassBrokenEffect.enabled = false;
		}
		if(nitroBlur) {
			if(carScript.input.forceNitro) {
				nitroBlur.enabled = true;
				nitroBlur.amount = Mathf.Lerp(nitroBlur.amount, 0.035f,0.1f);
			}
			else if(nitroBlur.enabled) {
				nitroBlur.amount = Mathf.Lerp(nitroBlur.amount, 0f,0.1f);
				if(nitroBlur.amount < 0.01f) {
					nitroBlur.enabled = false;
				}
			}
		}
		
		// Adds up to ±0.3 on x and y each frame for as long as the flag is set, which ShakeCamera
		// clears after 0.75 seconds.
		if(isshakeCamera){
			float ox = UnityEngine.Random.Range(-shakePercentage,shakePercentage);
			float oy = UnityEngine.Random.Range(-shakePercentage,shakePercentage);
			Vector3 offset = new Vector3(ox,oy,0) * 0.1f;
			transform.localPosition = transform.localPosition + offset;
		}
	}
	
	public void ChangeCamera()
	{		
		Switch++;
		if (Switch >= cameraPos.Length)
			Switch = 0;
		PlayerPrefs.SetInt ("cameraPos", Switch);
	}
	public void ShakeCamera()
	{		
		isshakeCamera = true;
		Invoke("ResetShakeCamera",0.75f);
	}
	void ResetShakeCamera(){
		isshakeCamera = false;
	}
	public void ChangeHelpSceneCamera(Camera camera){
		helpSceneCamera = camera;
	}
	public void DisableHelpSceneCamera(){
		helpSceneCamera = null;
	}
	/// <summary>
	/// Slow motion runs in steps: timeScale 0.3, then CancelLookAt sets 0.6 and ResetTimeScale sets
	/// 1. The Invoke delays count scaled time, so they last longer in real time.
	/// </summary>
	public void LookAtCrash(Vector3 point, bool hurtLeft){
		this.hurtLeft = hurtLeft;
		crashParticle.transform.position = point;
		crashParticle.SetActive(true);		
		Invoke("DisableCrashParticle",0.25f);
		lookAtCrash = true;
		Time.timeScale = 0.3f;
		Invoke("CancelLookAt",0.3f);
	}
	void CancelLookAt(){
		PlayExeMessage.instance.RecoverKnocked();
		lookAtCrash = false;
		Time.timeScale = 0.6f;
		Invoke("ResetTimeScale",0.6f);
	}
	void ResetTimeScale(){
		Time.timeScale = 1;
	}
	void DisableCrashParticle(){
		crashParticle.SetActive(false);
	}

}
