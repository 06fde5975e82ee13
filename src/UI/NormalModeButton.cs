/*
 * On click, calls BillingManager.ShowAd with id 2 and then opens the LEVEL menu.
 */
using UI;
using UnityEngine;

namespace UI
{
	public class NormalModeButton : MonoBehaviour
	{
		void OnClick()
		{
			Debug.LogError("点击开始按钮");
			BillingManager.ShowAd(2);//点击开始按钮
			MenuRootController.instance.ShowMenu(MenuType.LEVEL);
		}
	}
}
