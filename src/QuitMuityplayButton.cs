/*
 * On click, hands control to PlayExeMessage.instance.BackMain.
 */
using UnityEngine;


public class QuitMuityplayButton : MonoBehaviour {
	public void OnClick()
	{
		PlayExeMessage.instance.BackMain();
	}
}
