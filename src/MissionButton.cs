/// <summary>
/// 任务数按钮 
/// </summary>
using UnityEngine;

/// <summary>
/// Shows a badge with the number of completed missions each time it is enabled, and opens the
/// mission menu on click unless the menu guide is showing.
/// </summary>
public class MissionButton : MonoBehaviour
{
	public AllMissionsController missionController;//所有任务控制器
	public GameObject tipTag;
	public UILabel countLabel;

	private int doneCount;

	void OnEnable()
	{
		missionController.UpdateAllMissions();//更新任务条数
		if (missionController.DoneCount() > 0)//完成的任务的个数
		{
			if (!tipTag.activeInHierarchy)
			{
				tipTag.SetActive(true);
			}
			// doneCount starts at 0 and changes only here, so the label is rewritten only when the
			// completed count differs from the last value shown.
			if (doneCount != missionController.DoneCount())
			{
				doneCount = missionController.DoneCount();
				countLabel.text = doneCount + string.Empty;
			}
		}
		else
		{
			if (tipTag.activeInHierarchy)
			{
				tipTag.SetActive(false);
			}
		}
	}

	void OnClick()
	{
		if (GameData.isShowMenuGuide)
			return;
		MenuRootController.instance.ShowMenu(MenuType.MISSION);//点击任务按钮展示任务信息包括当前任务条数，正常来说在进入的时候加载，
																//可以只是刷新下状态变化,但是这样就会导致，不停的进入时刷新任务状态

		//加载广告
		Debug.LogError("点击 任务按钮进入到任务界面....");
		BillingManager.ShowAd(10);//任务按钮
		BillingManager.ShowAd(32);// 点击任意按钮，出互推图片广告
	}
}
