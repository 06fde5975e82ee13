/*
 * Shows the nitro effect once the selected level's nitrogen reaches 100 while the speed motor is
 * off. A click hides the effect and starts the speed motor, closing the guide first in the guide
 * scene. Disabling the button ends the speed motor.
 */
using UnityEngine;

public class NitrogenButton : MonoBehaviour
{
	public GameObject goNitroEffect;

	void OnEnable()
	{                    
		if (goNitroEffect.activeSelf)
		{
			goNitroEffect.SetActive(false);
		}
	}

	void Update()
	{
		if (GameData.selectedLevel.CurrentNitrogenCount >= 100f && GameStaticData.inputPlayer.useSpeedMotor == false
            && !goNitroEffect.activeSelf)
		{
			goNitroEffect.SetActive(true);
		}
	}

	void OnDisable()
	{//界面关闭，也关掉加速
		PlayExeMessage.instance.EndSpeedMotor();
	}

	public void OnClick()
	{
		if (GameData.isInGuideScene)
		{
			GuideExeMessage.instance.CloseGuide();
		}
		goNitroEffect.SetActive(false);
		PlayExeMessage.instance.UseSpeedMotor();
	}
}
