using UnityEngine;

/// <summary>
/// A countdown camera move of the race scene: MotorCamera flies from posFrom to posTo before the start.
/// </summary>
public class StartPos : MonoBehaviour
{
	public Transform posFrom;
	public Transform posTo;
}
