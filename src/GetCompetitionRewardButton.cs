/*
 * Shows one finished competition, chosen from CompetitionController.instance.finishedCompetitions
 * by rewardIndex, and lets the player claim its reward once. The claimed flag is kept locally
 * under "Comp" + actId + "Reward" and is re-read by UpdateInfo, so it survives restarts. A claim
 * calls Interface.GetAward; on success it stores each reward amount locally, swaps the gift icon
 * for the claimed marker, and saves the flag.
 */
using UI;
using UnityEngine;

public class GetCompetitionRewardButton : MonoBehaviour
{
	public UILabel competitionName;//当前地图名称
	public UISprite competitionImage;//当前地图图片
	public GameObject giftIcon;//没领取显示的按钮
	public GameObject haveGet;//已领取显示的按钮
	public FinishedCompetition _data;//用于存储当前赛事的数据
	public int rewardIndex = -1;//赛事奖励位置索引

	void OnEnable()
	{
		// rewardIndex starts at -1 and must be set to a valid index before enabling; an index at
		// or past the array length yields null and hides the whole button.
		_data = rewardIndex < CompetitionController.instance.finishedCompetitions.Length ? CompetitionController.instance.finishedCompetitions[rewardIndex] : null;
		gameObject.SetActive(_data != null);
		UpdateInfo();
	}

	/// <summary>
	/// 更新按钮界面信息
	/// </summary>
	public void UpdateInfo()
	{
		if (_data == null)
		{
			return;
		}
		// The stored value, not the in-memory one, decides which icon is shown.
		_data.isGetReward = CommonUtil.GetDataBool("Comp" + _data.actId + "Reward", false);
		if (_data.isGetReward)
		{
			giftIcon.SetActive(false);
			haveGet.SetActive(true);
		}
		else
		{
			giftIcon.SetActive(true);
			haveGet.SetActive(false);
		}
		competitionName.text = _data.actName;
		competitionImage.spriteName = UIInfo.GetLevelMapSpriteByMapId(_data.actMap);
	}

	/// <summary>
	/// 点击领取已经完成的赛事奖励
	/// </summary>
	void OnClick()
	{
		if (_data.isGetReward)
		{
			return;
		}
		GameData.nowCompetitionRewardArrayPos = rewardIndex;
		CalculatedRewardInfo info = _data.calculatedRewardInfo;
		if (!Interface.isNetworkConnected())
		{
			DialogRootController.instance.ShowDialog(DialogType.NoConnection);
			return;
		}
		Interface.GetAward(true, info, (ondone) =>
		{
			if (ondone)
			{
				//本地存储数量增加
				for (int i = 1; i < info.rewardInfo.Count; i++)
				{
					// Entry 0 of rewardInfo is skipped, and entry i is stored as reward type i -
					// 1, so rewardInfo[1] goes to type 0.
					CommonUtil.setLocalRewardByType(i - 1, info.rewardInfo[i]);//存储不同奖励的添加
				}
				giftIcon.SetActive(false);
				haveGet.SetActive(true);
				_data.isGetReward = true;
				CommonUtil.SetDataBool("Comp" + _data.actId + "Reward", true);//本地存储
				DialogRootController.instance.ShowDialog(DialogType.GetReward);
			}
			else
			{
				DialogRootController.instance.ShowDialog(DialogType.Timeout);
			}
		});
	}
}
