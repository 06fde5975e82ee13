/*
 * On click, calls BillingManager.ShowAd with id 3 and then asks PlayExeMessage for the next level.
 */
using UnityEngine;

namespace UI
{
	public class NextLevelButton : MonoBehaviour
	{
		public void OnClick()
		{
			Debug.LogError("点击下一关按钮......");
			BillingManager.ShowAd(3);//点击下一关按钮
			PlayExeMessage.instance.NextLevel();
		}
	}
}
