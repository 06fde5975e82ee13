/// <summary>
/// 点击客服按钮 
/// </summary>
using UnityEngine;

public class FeedBackButton : MonoBehaviour
{
	void Start()
	{
	}

	/// <summary>
	/// On click, calls BillingManager.ShowAd with id 18 and then opens the feedback dialog.
	/// </summary>
	void OnClick()
	{
		Debug.LogError("点击客服按钮......");
		BillingManager.ShowAd(18);//点击客服按钮
		DialogRootController.instance.ShowDialog(DialogType.FeedBack);//显示FeedBackDialog
	}
}
