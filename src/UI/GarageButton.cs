/*
 * Opens the garage menu unless the menu guide is showing. It clears GameData.selectedLevel first
 * and then calls BillingManager.ShowAd with ids 22 and 32.
 */
using UI;
using UnityEngine;

namespace UI
{
	public class GarageButton : MonoBehaviour
	{
		void OnClick()
		{
			if (GameData.isShowMenuGuide)//引导界面，无法点击车库按钮
			{
				return;
			}
			GameData.selectedLevel = null;
			MenuRootController.instance.ShowMenu(MenuType.GARAGE);//显示车库界面

			Debug.LogError("点击车库按钮......");
			BillingManager.ShowAd(22);//点击车库按钮
			BillingManager.ShowAd(32);// 点击任意按钮，出互推图片广告
		}
	}
}
