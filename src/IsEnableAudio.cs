using UnityEngine;

/// <summary>
/// On a sound source of the race: it plays only while sound effects are on in the settings. ResumeCheck applies the
/// setting again to every such source when the race resumes.
/// </summary>
public class IsEnableAudio : MonoBehaviour
{
	void Start()
	{
		GetComponent<AudioSource>().enabled = !GameData.isEffectPaused;
	}

	public static void ResumeCheck()
	{
		foreach (IsEnableAudio audio in FindObjectsOfType<IsEnableAudio>())
		{
			audio.Start();
		}
	}
}
