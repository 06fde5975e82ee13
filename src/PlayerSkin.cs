using System;
using UnityEngine;

/// <summary>
/// The rider's model: a crash lays it down on the side it was hit from; MotorInput.Reset stands it up again.
/// </summary>
public class PlayerSkin : MonoBehaviour
{
	[NonSerialized]
	public bool hurtLeft;

	public void Crash()
	{
		transform.localEulerAngles = new Vector3(0, 0, hurtLeft ? 90 : -90);
	}
}
