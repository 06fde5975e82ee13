using UnityEngine;

/// <summary>
/// A trigger on the guide track: when the player's motor reaches it, its guide is shown once. LMenuCallback reads the
/// last guide shown and freezes turning for a moment after the attack guide.
/// </summary>
public class HelpTrigger : MonoBehaviour
{
	public static GuideType lastType;
	public static bool freezeTurn;

	public GuideType type;

	void OnTriggerEnter(Collider other)
	{
		MotorInput input = other.transform.root.GetComponent<MotorInput>();
		if (input && input.isPlayer)
		{
			lastType = type;
			GuideExeMessage.instance.ShowGuide(type);
			gameObject.SetActive(false);
		}
	}
}
