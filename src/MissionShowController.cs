/*
 * Drives one mission card in the mission list. Start, OnEnable and Update all run
 * UpdateMissionInfo, which takes the current level's MissionInfo from missionData. It rebuilds
 * name, icon, type and description only when the level changes, and refreshes progress and the
 * claim button every frame. ReceiveReward grants the level's reward and marks the level Received.
 * Then it either moves the mission to its next level and plays a slide-out and slide-in animation,
 * or saves the final state.
 */
using UnityEngine;
using UI;

public class MissionShowController : MonoBehaviour {
	public MissionData missionData;
	public int missionIndex;
	public DailyMissions dailyMissions;
	public UILabel nameLabel;
	public UILabel typeLabel;
	public UILabel rewardCountLabel;
	public UILabel descriptionLabel;
	public UISlider progressSlider;
	public UILabel progressLabel;
	public GameObject receivedButtonGO;
	public UIButton receivedButton;
	public UILabel receivedLabel;
	public UISprite iconSprite;
	public PropSelectedInfo propSelectedInfo;

	/// <summary>
	/// The last shown level and counts start at -1, which matches no level index, so the first
	/// refresh always builds every label.
	/// </summary>
	private MissionInfo missionInfo;
	private int missionLevel = -1;
	private int exeCount = -1;
	private int totalCount = -1;

	/// <summary>
	/// Running the same refresh here means the card is current on its first frame and right after
	/// being re-enabled.
	/// </summary>
	void Start () {
		Update();
	}

	void OnEnable () {
		Update();
	}

	void Update () {
		UpdateMissionInfo();
	}

	private void UpdateMissionInfo () {
		// When no MissionData is assigned in the inspector, it is fetched once from dailyMissions
		// by missionIndex and kept.
		if(missionData == null)
			missionData = dailyMissions.GetMissionData(missionIndex);

		// When ReceiveReward raises missionData.missionLevel, this check picks up the new level's
		// entry and rebuilds the labels on the next frame.
		if(missionLevel != missionData.missionLevel) {
			missionLevel = missionData.missionLevel;
			missionInfo = missionData.missinInfo[missionData.missionLevel];
			UpdateLabel();
		}
		// State can change without a level change, so progress and button are checked every frame.
		UpdateProgress();
		UpdateButton();
	}

	private void UpdateLabel () {
		nameLabel.text = missionData.missionName;
		rewardCountLabel.text = "x" + missionInfo.reward.rewardCount;

		UpdateIcon();
		UpdateTypeLabel();
		UpdateDescriptionLabel();
	}

	/// <summary>
	/// Picks the icon by reward type; an unmatched type clears the sprite name.
	/// </summary>
	private void UpdateIcon () {
		//reward
		switch(missionInfo.reward.type) {
		case MissionRewardType.Coin :
			iconSprite.spriteName = "Icon_UI_More_Gold";
			break;
		case MissionRewardType.Diamond :
			iconSprite.spriteName = "Icon_UI_More_Gem";
			break;
		case MissionRewardType.Performance :
			iconSprite.spriteName = "Icon_Prop_Performance";
			break;
		case MissionRewardType.Reserve :
			iconSprite.spriteName = "Icon_Prop_Reserve_Doubled";
			break;
		case MissionRewardType.RevivalSprint :
			iconSprite.spriteName = "Icon_Prop_RevivalSprint";
			break;
		case MissionRewardType.Shield :
			iconSprite.spriteName = "Icon_Prop_Shield";
			break;
		case MissionRewardType.StartSprint :
			iconSprite.spriteName = "Icon_Prop_StartSprint";
			break;
		default :
			iconSprite.spriteName = string.Empty;
			break;
		}
	}

	private void UpdateTypeLabel () {
		switch(missionData.type) {
			case MissionType.Add_Up :
				typeLabel.text = "累计";
				break;
			case MissionType.Daily :
				typeLabel.text = "日常";
				break;
			default :
				typeLabel.text = "Error";
				break;
		}
	}

	/// <summary>
	/// Builds the text as a prefix chosen by mission type plus a sentence chosen by the level's
	/// task type, with its target count inserted. For PassLevel the sentence also depends on the
	/// mission type, and a mission type other than those two gets only the prefix there.
	/// </summary>
	private void UpdateDescriptionLabel () {
		string dest = string.Empty;
		switch(missionData.type) {
			case MissionType.Add_Up :
				dest = "累计";
				break;
			case MissionType.Daily :
				dest = "当日累计";
				break;
			default :
				dest = "Error";
				break;
		}


		switch(missionInfo.type) {
			case MissionInfoType.GetCoin :
				dest += "在比赛中收集" + missionInfo.totalCount + "金币";
				break;
			case MissionInfoType.PassLevel :
				switch(missionData.type) {
					case MissionType.Add_Up :
						dest += "闯关模式" + missionInfo.totalCount + "关获得第一名";
						break;
					case MissionType.Daily :
						dest += missionInfo.totalCount + "场比赛获得第一名";
						break;
				}
				break;
			case MissionInfoType.Knocked :
				dest += "击倒对手" + missionInfo.totalCount + "次";
				break;
			case MissionInfoType.BuyProp :
				dest += "使用" + missionInfo.totalCount + "次道具";
				break;
			case MissionInfoType.Roller :
				dest += "表演桶滚特技" + missionInfo.totalCount + "次";
				break;
			case MissionInfoType.Spiral :
				dest += "表演水平螺旋特技" + missionInfo.totalCount + "次";
				break;
			case MissionInfoType.UpdateMotor :
				dest += "强化升级赛车" + missionInfo.totalCount + "次";
				break;
			default :
				dest += "Error";
				break;
		}

		descriptionLabel.text = dest;
	}

	private void UpdateProgress () {
		//progress
		
		if(missionInfo.state == MissionState.Undone) 
		{
			if(!progressSlider.gameObject.activeInHierarchy)
				progressSlider.gameObject.SetActive(true);
			
			// Slider and label are recomputed only when either count differs from the cached
			// values.
			if(exeCount != missionData.exeCount || totalCount != missionInfo.totalCount) {
				exeCount = missionData.exeCount;
				totalCount = missionInfo.totalCount;
				// Float division gives the slider fraction; for example, exeCount 3 of totalCount
				// 10 shows 0.3 and the text 3/10.
				progressSlider.value = (float)missionData.exeCount/(float)missionInfo.totalCount;
				progressLabel.text = missionData.exeCount + "/" + missionInfo.totalCount;
				
				// Reaching the target flips the level to Done here, so UpdateButton, called right
				// after, shows the claim button in the same frame.
				if(missionData.exeCount >= missionInfo.totalCount) {
					this.missionInfo.state = MissionState.Done;
				}
			}
		} 
		else 
		{
			// Done and Received levels hide the slider.
			if(progressSlider.gameObject.activeInHierarchy)
				progressSlider.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Undone hides the button, Done enables it with the claim text, and any other state disables
	/// it with the claimed text. The isEnabled checks keep the label from being rewritten every
	/// frame.
	/// </summary>
	private void UpdateButton () {
		
		//button
		if(missionInfo.state == MissionState.Undone) {
			if(receivedButtonGO.activeInHierarchy)
				receivedButtonGO.SetActive(false);
		} else {
			if(!receivedButtonGO.activeInHierarchy)
				receivedButtonGO.SetActive(true);
			
			if(missionInfo.state == MissionState.Done) {
				if(!receivedButton.isEnabled) {
					receivedButton.isEnabled = true;
					
					receivedLabel.text = "领取";
				}
			} else {
				if(receivedButton.isEnabled) {
					receivedButton.isEnabled = false;
					
					receivedLabel.text = "已领取";
				}
			}
		}
	}

	/// <summary>
	/// Grants the current level's reward and marks the level Received before deciding whether the
	/// mission moves to a next level.
	/// </summary>
	public void ReceiveReward () {

		//reward
		switch(missionInfo.reward.type) {
			case MissionRewardType.Coin :
				// Gold and diamonds are first reloaded from storage, with defaults of 500 and 20
				// for a missing key. The stored value plus the reward is then passed as the new
				// total to GoldChange or DiamondChange.
				GameData.goldCount = CommonUtil.GetDataInt("GoldCount", 500);
				TalkingDataAnalytics.CurrencyReward(missionInfo.reward.rewardCount, true, "任务:" + missionData.missionName);
				Interface.GoldChange(GameData.goldCount + missionInfo.reward.rewardCount, false);
				break;
			case MissionRewardType.Diamond :
				GameData.diamondCount = CommonUtil.GetDataInt("DiamondCount", 20);
				TalkingDataAnalytics.CurrencyReward(missionInfo.reward.rewardCount, false, "任务:" + missionData.missionName);
				Interface.DiamondChange(GameData.diamondCount + missionInfo.reward.rewardCount, false);
				break;
			case MissionRewardType.Performance :
				// Prop rewards go through propSelectedInfo.AddPropsCount and are reported through
				// the analytics ItemPurchase call.
				propSelectedInfo.AddPropsCount(PropType.Performance, missionInfo.reward.rewardCount, true);
				TalkingDataAnalytics.ItemPurchase(PropType.Performance, missionInfo.reward.rewardCount, null);
				break;
			case MissionRewardType.Reserve :
				propSelectedInfo.AddPropsCount(PropType.Reserve, missionInfo.reward.rewardCount, true);
				TalkingDataAnalytics.ItemPurchase(PropType.Reserve, missionInfo.reward.rewardCount, null);
				break;
			case MissionRewardType.RevivalSprint :
				propSelectedInfo.AddPropsCount(PropType.RevivalSprint, missionInfo.reward.rewardCount, true);
				TalkingDataAnalytics.ItemPurchase(PropType.RevivalSprint, missionInfo.reward.rewardCount, null);
				break;
			case MissionRewardType.Shield :
				propSelectedInfo.AddPropsCount(PropType.Shield, missionInfo.reward.rewardCount, true);
				TalkingDataAnalytics.ItemPurchase(PropType.Shield, missionInfo.reward.rewardCount, null);
				break;
			case MissionRewardType.StartSprint :
				propSelectedInfo.AddPropsCount(PropType.StartSprint, missionInfo.reward.rewardCount, true);
				TalkingDataAnalytics.ItemPurchase(PropType.StartSprint, missionInfo.reward.rewardCount, null);
				break;
			// An unmatched reward type grants nothing, but the level is still marked Received.
			default :
				break;
		}
		missionInfo.state = MissionState.Received;

		//update
		if(missionData.missionLevel < missionData.missinInfo.Length - 1) {
			//show self update animation

			missionData.missionLevel = missionData.missionLevel + 1; 
			
			//状态修改
			if(missionData.exeCount < missionData.missinInfo[missionData.missionLevel].totalCount) {
				// The next level starts Done when exeCount already meets its target. For example,
				// with targets 10 then 30, exeCount 12 gives Undone and exeCount 35 gives Done.
				missionData.SaveData.state = MissionState.Undone;
			} else {
				missionData.SaveData.state = MissionState.Done;
			}

			// Accumulated missions save through Interface.MissionChange and slide the card only in
			// its callback; daily ones save locally and slide at once.
			if(missionData.type == MissionType.Add_Up) {
				Interface.MissionChange(missionData.missionIndex, missionData.missionLevel, missionData.exeCount,
				                        missionData.SaveData.state, (ondone) => {
					PlayUpdateAnimation();
				});
			} else {
				// A daily mission's record is saved locally, under its card's slot.
				CommonUtil.SetDataInt("DailyMission" + missionIndex + "Level", missionData.missionLevel);
				CommonUtil.SetDataInt("DailyMission" + missionIndex + "State", (int)missionData.SaveData.state);
				PlayUpdateAnimation();
			}
		} else {
			// On the last level the mission stays Received, and that state is written to GameData,
			// to storage and, for accumulated missions, to Interface.MissionStateChange.
			// Accumulated missions are keyed by missionData.missionIndex, daily ones by this
			// card's missionIndex.
			if(missionData.type == MissionType.Add_Up) {
				GameData.missionDatas[missionData.missionIndex].state = missionInfo.state;
				CommonUtil.SetDataInt("Mission" + missionData.missionIndex + "State", (int)missionInfo.state);
				Interface.MissionStateChange(missionData.missionIndex, missionInfo.state);
			} else {
				GameData.dailyMissionDatas[missionIndex].missionData.state = missionInfo.state;
				CommonUtil.SetDataInt("DailyMission" + missionIndex + "State", (int)missionInfo.state);
			}
		}
		// Counts one completion on every claim, whether or not a next level followed.
		EventController.instance.CollectDataByType(missionData.type == MissionType.Add_Up ? EventContentType.AchievementCompleted : EventContentType.DailyTaskCompleted, 1);
		SoundManager.instance.PlayBuySuccess();
	}

	private void PlayUpdateAnimation () {
		// Slides the card down to local y -500 over 0.5 s; iTween then calls EndAnimation by name
		// on this object.
		iTween.MoveTo(gameObject, iTween.Hash("y", -500f, "islocal", true, "time", 0.5f, "oncomplete", "EndAnimation"));
	}

	private void EndAnimation () {
		// Jumps the card to 500 above and slides it back to 0 over another 0.5 s, so the next
		// level's card enters from the top.
		gameObject.transform.localPosition = new Vector3(0, 500, 0);
		iTween.MoveTo(gameObject, iTween.Hash("y", 0f, "islocal", true, "time", 0.5f));
	}
}
