/// <summary>
/// 界面：主界面中(蓝色button,localed)  点击获取免费宝石
/// </summary>
using UnityEngine;

namespace UI
{
	/// <summary>
	/// Grants freeCount diamonds through a video ad. ShowVideos disables the button and plays the
	/// ad. GetFree adds the reward and re-enables the button only if another ad is cached.
	/// </summary>
	public class GetFreeDiamondButton : MonoBehaviour
	{
		public static GetFreeDiamondButton instance;
		public int freeCount;			// 免费获取数
		public UILabel labCount;		// 显示当前可获取的宝石数
		public UIButton btnGet;			// 获取按钮

		void Awake()
		{
			instance = this;
		}

		void Start()
		{
			// Start runs once, so visibility is decided only the first time, while OnEnable
			// refreshes the button state on every enable.
			gameObject.SetActive(FunctionSwitchController.instance.IsShowGetFreeDiamond);//设置是否显示
			labCount.text = "x" + freeCount;
		}

		void OnEnable()
		{
			btnGet.isEnabled = BillingManager.hasVideoAdsCache();
		}

		public void ShowVideos()
		{
			btnGet.isEnabled = false;
			BillingManager.ShowVideoAds(1);
		}

		public void GetFree()
		{
			// The count is reloaded from storage (20 if none) before adding, so 35 saved plus
			// freeCount 5 sends 40 to Interface.DiamondChange.
			GameData.diamondCount = CommonUtil.GetDataInt("DiamondCount", 20);
			GameData.diamondCount += freeCount;
			Interface.DiamondChange(GameData.diamondCount);//异步操作
			btnGet.isEnabled = BillingManager.hasVideoAdsCache();
		}
	}
}
