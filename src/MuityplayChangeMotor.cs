/*
 * On click, opens the garage menu.
 */
using UnityEngine;

public class MuityplayChangeMotor : MonoBehaviour {
	void OnClick()
	{
		MenuRootController.instance.ShowMenu( MenuType.GARAGE );
	}
}
