/*
 * Switches to button mode, saves GameData.isButtonMode, clears both turn flags and counts the
 * clicks persistently. The tips object is hidden once that count reaches 2, checked both at Start
 * and after each click.
 */
using UnityEngine;

public class GravityModeButton : MonoBehaviour
{
	public GameObject tips;

	void Start()
	{
		if (GameData.clickModeButtonTimes >= 2)
		{
			tips.SetActive(false);
		}
	}

	public void OnClick()
	{
		MenuRootController.instance.ChangeCurrentType(MenuType.BUTTON_PLAY);//改变当前菜单类型
		GameData.isButtonMode = true;
		CommonUtil.SetDataBool("isButtonMode", GameData.isButtonMode);

		GameData.isTurnLeft = false;
		GameData.isTurnRight = false;

		GameData.clickModeButtonTimes++;
		CommonUtil.SetDataInt("clickModeButtonTimes", GameData.clickModeButtonTimes, true);
		if (GameData.clickModeButtonTimes >= 2)
		{
			tips.SetActive(false);
		}
	}
}
