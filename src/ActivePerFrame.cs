using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// On an object of the race scene that waits hidden until LoadingManager shows it, one object a frame, after the race
/// preparation.
/// </summary>
public class ActivePerFrame : MonoBehaviour
{
	public static List<GameObject> Objs = new List<GameObject>();

	void Awake()
	{
		Objs.Add(gameObject);
		gameObject.SetActive(false);
	}

	void OnDestroy()
	{
		Objs.Remove(gameObject);
	}
}
