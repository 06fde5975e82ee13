using UnityEngine;

/// <summary>
/// The garage camera on the kept UI root: LevelLoad turns it off once a race scene is loaded, PlayExeMessage.BackMain
/// turns it on again.
/// </summary>
public class MotorCameraController : MonoBehaviour
{
	public static MotorCameraController instance;

	void Awake()
	{
		instance = this;
	}
}
