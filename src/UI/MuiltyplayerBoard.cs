/*
 * Runs the multiplayer lobby board. While enabled, it refreshes an online-player count every
 * second and shows the first loaded multiplayer ad in place of the tips panel.
 */
using UnityEngine;

namespace UI {
	public class MuiltyplayerBoard : MonoBehaviour
	{
		public static MuiltyplayerBoard instance;
		
		public UILabel NowPlayerCount;
		public LevelData levelData;
		
		public GameObject goTips;
		public GameObject goAds;
		public UITexture texAd;
	
		private void Awake()
		{
			instance = this;
		}
	
		/// <summary>
		/// ShowLoaded runs once now and again on each OnImageLoaded event; OnDisable removes the
		/// handler and stops the polling.
		/// </summary>
		void OnEnable () {
			ShowLoaded();
			PopupAdsController.OnImageLoaded += ShowLoaded;
			
			// Clears isNeedUpdate and recordTime on the LevelData that the start methods hand to
			// GameData.selectedLevel.
			levelData.isNeedUpdate = false;
			levelData.recordTime = 0;
			getNowPlayerCount();
			InvokeRepeating("getNowPlayerCount", 1, 1);
		}
		
		void OnDisable()
		{
			PopupAdsController.OnImageLoaded -= ShowLoaded;
			CancelInvoke("getNowPlayerCount");
		}
		
		private void getNowPlayerCount()
		{
			// Without a network connection it shows the no-connection dialog and stops polling
			// until the board is enabled again.
			if (!Interface.isNetworkConnected())
			{
				DialogRootController.instance.ShowDialog(DialogType.NoConnection);
				CancelInvoke("getNowPlayerCount");
				return;
			}
			
			NowPlayerCount.text = "[8E8E8E]您正与 [46A3FF]" + MuiltyplayerController.instance.GetCurrentPlayerCount() + "[-] 位赛车手在线游戏[-]";
		}
	
		public void ShowLoaded () {
			ShowAd();
		}
		
		public bool ShowAd () {
			// Takes the first loaded ad and hides the tips; when no ad is loaded it returns false
			// and leaves the tips as they are.
			foreach(PopupAds ads in PopupAdsController.instance.GetAdsList(PopupAdsPos.Multiplay)) {
				if(ads.loaded) {
					PopupAdsController.instance.currentAd = ads;
					goTips.SetActive(false);
					goAds.SetActive(true);
					texAd.mainTexture = ads.texture;
					return true;
				}	
			}
			return false;
		}
	}
}
