using UnityEngine;

/// <summary>
/// The trigger of a weapon or missile (tag "WeaponTrigger"); isLeft is the side it hits from.
/// </summary>
public class WeaponTrigger : MonoBehaviour
{
	public bool isLeft;
}
