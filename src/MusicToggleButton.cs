/*
 * Shows music as on while GameData.isMusicPaused is false; a click flips and saves that flag. The
 * menu background music is paused or resumed at once only while GameData.isStartToPlay is false.
 */
using UnityEngine;

public class MusicToggleButton : MonoBehaviour
{
	public UIToggle toggle;

	void Update()
	{
		toggle.value = !GameData.isMusicPaused;
	}

	void OnClick()
	{
		GameData.isMusicPaused = GameData.isMusicPaused ? false : true;
		CommonUtil.SetDataBool("isMusicPaused", GameData.isMusicPaused);
		if (!GameData.isStartToPlay)
		{
			if (GameData.isMusicPaused)
			{
				SoundManager.instance.PauseMenuBackGroundMusic();
			}
			else
			{
				SoundManager.instance.ResumeMenuBackGroundMusic();
			}
		}
	}
}
