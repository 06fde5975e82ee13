using UnityEngine;

/// <summary>
/// The motor's shield, shown while open; it takes one weapon hit (MotorCollision closes it). Opening it starts the
/// shield button's cooldown.
/// </summary>
public class ShieldTrigger : MonoBehaviour
{
	public void Open(bool isOpen)
	{
		gameObject.SetActive(isOpen);
		if (isOpen)
		{
			GameData.useShieldCDTime = GameData.shieldCDTime;
		}
	}
}
