/*
 * Shows the race-end rank when enabled: it shows an ad, sets the rank sprite with a shake, plays a
 * sound and schedules OverGame for 3 s later. A click runs OverGame at once, and OverGame opens
 * the next screen by level type.
 */
using UnityEngine;

namespace UI {
	public class EndBoard : MonoBehaviour {
	
		public UISprite sprRank;
	
		private void OnEnable () {
			BillingManager.ShowAd(30);
			
			sprRank.transform.localScale = Vector3.one;
			sprRank.spriteName = UIInfo.GetRankSpriteName(GameData.selectedLevel.OverRank);
			iTween.ShakeScale(sprRank.gameObject, iTween.Hash("x", 3f, "y", 3f, "time", 0.2f, "ignoretimescale", true));
			
			SoundManager.instance.PlayElimination();
			// Cancelling first keeps a re-enable from queuing a second OverGame call.
			if(IsInvoking("OverGame"))
				CancelInvoke("OverGame");
			Invoke("OverGame", 3f);
		}
	
		private void OnClick () {
			if(IsInvoking("OverGame"))
				CancelInvoke("OverGame");
			OverGame();
		}
	
		public void OverGame () {
			// Level types not listed here fall through with no menu change.
			switch(GameData.selectedLevel.levelType) {
				case LevelType.Guide :
					GuideExeMessage.instance.ShowGuide(GuideType.FINISH);
					break;
				case LevelType.Classic :
				case LevelType.Knockout :
				case LevelType.Fence :
					SoundManager.instance.StopGameBackGroundMusic();
					MenuRootController.instance.ShowMenu(MenuType.OVER);
					break;
				case LevelType.CompetitionClassic :
				case LevelType.CompetitionFence :
					SoundManager.instance.StopGameBackGroundMusic();
					MenuRootController.instance.ShowMenu(MenuType.END_COMP);
					break;
				case LevelType.MultiplayerClassic:
				case LevelType.MultiplayerKnockout:
					MuiltyplayerController.instance.EndGame();
					MenuRootController.instance.ShowMenu(MenuType.MUITYPLAY_RANK);
					break;
			}
		}
	}
}
