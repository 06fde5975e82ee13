/*
 * Extension methods that replace one part of a transform's world position or local Euler angles,
 * copying the other two parts from the current value, or set all three local scale axes to one
 * number. Each method builds a whole new Vector3 because Unity returns these properties by value.
 */
using UnityEngine;

/// <summary>
/// Shortcuts that change one part of a transform and keep the rest.
/// </summary>
public static class TransformExtension
{
	public static void SetPositionX(this Transform transform, float x)
	{
		transform.position = new Vector3(x, transform.position.y, transform.position.z);
	}

	public static void SetPositionZ(this Transform transform, float z)
	{
		transform.position = new Vector3(transform.position.x, transform.position.y, z);
	}

	public static void SetLocalEulerAngleY(this Transform transform, float y)
	{
		transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, y, transform.localEulerAngles.z);
	}

	public static void SetUniformLocalScale(this Transform transform, float scale)
	{
		transform.localScale = new Vector3(scale, scale, scale);
	}
}
