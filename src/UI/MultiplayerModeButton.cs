/*
 * Starts a classic or knockout game on MuiltyplayerController according to the type set on the
 * component; any other LevelType does nothing.
 */
using UnityEngine;

namespace UI
{
	public class MultiplayerModeButton : MonoBehaviour
	{
		public LevelType type;

		void OnClick()
		{
			switch (type)
			{
				case LevelType.MultiplayerClassic:
					Debug.LogError("点击竞速赛按钮....");
					BillingManager.ShowAd(13);//点击竞速赛按钮
					MuiltyplayerController.instance.StartClassicGame();//开始经典游戏
					break;
				case LevelType.MultiplayerKnockout:
					Debug.LogError("点击淘汰赛按钮....");
					BillingManager.ShowAd(14);//点击淘汰赛按钮
					MuiltyplayerController.instance.StartKnockoutGame();//开始一机对决游戏
					break;
			}
		}
	}
}
