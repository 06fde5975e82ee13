/*
 * Fills the level detail panel from GameData.selectedLevel each time it is enabled. It sets the
 * name, type, goal, record time, player count and map, plus extras that depend on the level type,
 * such as the lap count, the rank, or a list of position times. UpdateStarIcons colours the stars
 * from playerRank. UpdateBoard switches between the level-info layout (tasks, lock tag, start or
 * unlock button) and the start-load layout (tips and goLevelLoad) based on the menu type.
 * ShowUnLockAnimation and FinishAnimation shrink the lock icon, restore it, and then run
 * UpdateBoard again.
 */
using UnityEngine;

namespace UI{
	public class LevelInfo : MonoBehaviour {
		public UILabel labLevelName;
		public UILabel labLevelType;
		public UILabel labLevelGoal;
		public UILabel labPlayerNum;
		public UILabel labLevelOther;
		public UILabel labRecordTime;
		public UILabel labStarInfo;
		public UISprite sprLevelMap;
		public UISprite[] sprStarIcons;
		public GameObject goGuideInfo;
		public GameObject goTipInfo;
		public GameObject goTaskInfo;
		public GameObject goStars;
		public GameObject goRecordInfo;
		public GameObject goStartButton;
		public GameObject goLevelLoad;
		public GameObject goLockIcon;
		public GameObject goLockTag;
		public UnLockLevelButton unLockLevelButton;
		
		/// <summary>
		/// Taken from GameData.selectedLevel each time UpdateLevelInfo runs.
		/// </summary>
		LevelData levelData;
			
		void OnEnable(){
			UpdateLevelInfo();
			// Checked after UpdateLevelInfo, so the ad is shown only when this refresh has left
			// the start button active.
			if(goStartButton.activeSelf){
				Debug.LogError("进入关卡后.........");
				BillingManager.ShowAd(25);
			}
		}
		
		/// <summary>
		/// 关卡信息
		/// </summary>
		void UpdateLevelInfo(){
			levelData = GameData.selectedLevel;
			//基本信息
			labLevelName.text = levelData.levelName;
			labLevelType.text = UIInfo.GetLevelTypeName(levelData.levelType);
			labLevelGoal.text = UIInfo.GetLevelGoalDesc(levelData.levelType);
			// Left blank when there is no record, that is, when recordTime is 0 or less.
			labRecordTime.text = levelData.recordTime>0 ? "[A3A3A3]最佳记录[-] [FFFF00]"+CommonUtil.GetFormatTime(levelData.recordTime)+"[-]" : string.Empty;
			labPlayerNum.text = "[A3A3A3]车手数[-] [FFFF00]"+levelData.GetPlayerCount()+"[-]";
			sprLevelMap.spriteName = levelData.levelMap;
			//其他情况
			switch(levelData.levelType){
			case LevelType.Classic:
				goGuideInfo.SetActive(false);
				goRecordInfo.SetActive(true);
				labLevelOther.text = "[A3A3A3]圈数[-] [FFFF00]"+levelData.lapCount+"[-]";
				// Only ranks 1 to 3 are shown; a rank of 0 or 4 leaves the text empty.
				labStarInfo.text = levelData.playerRank<=0||levelData.playerRank>3?string.Empty:
								"第"+CommonUtil.GetChineseNum(levelData.playerRank)+"名";
				goStars.SetActive(true);
				break;
			case LevelType.Fence:
				goGuideInfo.SetActive(false);
				goRecordInfo.SetActive(true);
				labLevelOther.text = "[A3A3A3]圈数[-] [FFFF00]"+levelData.lapCount+"[-]";
				labStarInfo.text = string.Empty;
				// Adds one entry per element of positionTimes, so an empty array leaves the text
				// blank.
				for(int i=0;i<levelData.positionTimes.Length;i++){
					labStarInfo.text += "第" + CommonUtil.GetChineseNum(i+1) + "名 " + CommonUtil.GetFormatTime(levelData.positionTimes[i]) + " ";
				}
				goStars.SetActive(true);
				break;
			case LevelType.Knockout:
				goGuideInfo.SetActive(false);
				goRecordInfo.SetActive(true);
				labLevelOther.text = string.Empty;
				labStarInfo.text = levelData.playerRank<=0||levelData.playerRank>3?string.Empty:
								"第"+CommonUtil.GetChineseNum(levelData.playerRank)+"名";
				goStars.SetActive(true);
				break;
			case LevelType.Guide:
				goGuideInfo.SetActive(true);
				goRecordInfo.SetActive(false);
				labLevelOther.text = string.Empty;
				labStarInfo.text = string.Empty;
				goStars.SetActive(false);
				break;
			case LevelType.CompetitionClassic: case LevelType.CompetitionFence:
				goGuideInfo.SetActive(false);
				goRecordInfo.SetActive(true);
				labLevelOther.text = "[A3A3A3]圈数[-] [FFFF00]"+levelData.lapCount+"[-]";
				labStarInfo.text = string.Empty;
				goStars.SetActive(false);
				break;
			case LevelType.MultiplayerClassic:
				goGuideInfo.SetActive(false);
				goRecordInfo.SetActive(true);
				labLevelOther.text = "[A3A3A3]圈数[-] [FFFF00]"+levelData.lapCount+"[-]";
				labStarInfo.text = string.Empty;
				goStars.SetActive(false);
				break;
			case LevelType.MultiplayerKnockout:
				goGuideInfo.SetActive(false);
				goRecordInfo.SetActive(true);
				labLevelOther.text = string.Empty;
				labStarInfo.text = string.Empty;
				goStars.SetActive(false);
				break;
			}
			UpdateStarIcons();
			UpdateBoard();
		}
		/// <summary>
		/// 更新星星图标
		/// </summary>
		void UpdateStarIcons(){
			// Star i is lit when playerRank > 0 and i ≤ length − rank. With 3 icons, rank 1 lights
			// all three, rank 3 lights one, and rank 0 or 4 lights none.
			for(int i=0;i<sprStarIcons.Length;i++){
				if(levelData.playerRank>0 && i<=sprStarIcons.Length-levelData.playerRank){
					sprStarIcons[i].color = Color.white;
				}else{
					sprStarIcons[i].color = GameData.GrayedColor;
				}
			}
		}
		/// <summary>
		/// 页面检测
		/// </summary>
		void UpdateBoard(){
			// Any menu type other than these two leaves the panels as they are.
			switch (MenuRootController.instance.currentType()) {
				case MenuType.LEVEL_INFO:
					goTipInfo.SetActive (false);
					goTaskInfo.SetActive (true);
					// Resets the lock icon to full size in case an unlock animation left it
					// shrunk.
					goLockIcon.transform.localScale = Vector3.one;
					Debug.Log ("goLockIcon.transform.localScale-------->" + goLockIcon.transform.localScale);
					goLockTag.SetActive (GameData.selectedLevel.isLock);
					goStartButton.SetActive (!GameData.selectedLevel.isLock);
					unLockLevelButton.gameObject.SetActive (GameData.selectedLevel.isLock);
					goLevelLoad.SetActive (false);
					break;
				case MenuType.START_LOAD:
					goLockTag.SetActive (false);
					goTipInfo.SetActive (true);
					goTaskInfo.SetActive (false);
					goStartButton.SetActive (false);
					unLockLevelButton.gameObject.SetActive (false);
					goLevelLoad.SetActive (true);
					break;
			}
		}

		public void ShowUnLockAnimation(){
			goLockIcon.transform.localScale = Vector3.one;
			// Shrinks the icon over 1 s of unscaled time; the Invoke below is timed to match that
			// 1 s.
			iTween.ScaleTo(goLockIcon, iTween.Hash("x",0.01f, "y",0.01f, "time", 1.0f, "islocal",true, "ignoretimescale",true));
			Invoke("FinishAnimation", 1.0f);
		}
		
		public void FinishAnimation(){
			unLockLevelButton.EndAnimation();
			// Grows the icon back over 0.1 s. UpdateBoard then shows the lock tag and buttons
			// according to the level's current isLock.
			iTween.ScaleTo(goLockIcon, iTween.Hash("x",1.0f, "y",1.0f, "time", 0.1f, "islocal",true, "ignoretimescale",true));
			UpdateBoard();
		}
	}
}
