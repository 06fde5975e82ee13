/*
 * Drives the in-race missile button. It shows the stored missile count and price, spends one
 * missile per click, or opens a purchase offer when none are left. It then runs its own cooldown,
 * which disables the button and drains the CD overlay. In the guide scene the counts are hidden,
 * and a click only fires when the guide allows it.
 */
using UnityEngine;
using UI;

namespace UI
{
	public class UseMissileButton : MonoBehaviour 
	{
		public UILabel labCount;
		public UILabel labCostCount;

		public UISprite sprCDTag;
		public UISprite sprCostIcon;
		
		public UIButton btnUse;
		
		public GameObject goBuyTip;
		public GameObject goCountInfo;
		
		/// <summary>
		/// Counts live at GameData.propDatas[propIndex], while price data is read from
		/// PropSelectedInfo at propIndex - 1.
		/// </summary>
		int propIndex = 6;
		
		/// <summary>
		/// Starting at -1 forces the first UpdateInfo to write the label.
		/// </summary>
		int tempCount = -1;
		
		PropData _data;
		
		private float cdTime;
		
		void OnEnable()
		{
			sprCDTag.fillAmount = 0;
			_data = PropSelectedInfo.instance.propDatas[propIndex - 1];
			_data.buyCost.UpdateLabel(labCostCount);
			_data.buyCost.UpdateIcon(sprCostIcon);
			
			if(GameData.isInGuideScene) //如果在引导界面, 则特殊显示
			{
				goBuyTip.SetActive(false);
				goCountInfo.SetActive(false);
			}
			else
			{
				goBuyTip.SetActive(false);
				goCountInfo.SetActive(true);
				UpdateInfo();
			}
		}
		
		void Update()
		{
			if(!GameData.isInGuideScene) //如果在引导界面, 则特殊显示
				UpdateInfo();
		}
		
		private void UpdateInfo()
		{
			if(tempCount != GameData.propDatas[propIndex].propCount)
			{
				tempCount = GameData.propDatas[propIndex].propCount;
				labCount.text = GameData.propDatas[propIndex].propCount + "";
			}
		}
		
		private void OnClick()
		{
			if( GameData.isInGuideScene )
			{
				if( GameData.useMissileEnable )
				{
					GuideExeMessage.instance.CloseGuide();
					UseMissile();
				}
			}
			else
			{
				// The count is reloaded from the stored Prop6Count value (default 0) before
				// deciding.
				GameData.propDatas[propIndex].propCount = CommonUtil.GetDataInt("Prop" + propIndex + "Count", 0);
				if(GameData.propDatas[propIndex].propCount <= 0)//如果个数不够, 则动态显示钻石购买
				{
					DynamicPropController.instance.ShowDyanmicMissileProp(propIndex);
				}
				else
				{
					// The pre-decrement passes the reduced count; for example, 3 becomes 2 and 2
					// is sent.
					Interface.PropCountChange(propIndex, --GameData.propDatas[propIndex].propCount);
					
					UpdateInfo();
					UseMissile();
				}
			}
		}
		
		private void UseMissile()
		{	
			PlayExeMessage.instance.UseMissile();
			
			btnUse.isEnabled = false;
			cdTime = GameData.missileCDTime;
			sprCDTag.fillAmount = 1;
			
			// Any running countdown is cancelled so that two never drain cdTime at once.
			if( IsInvoking("UpdateCD") )
				CancelInvoke("UpdateCD");
			InvokeRepeating("UpdateCD", 0f, 0.01f);
			
			if(!GameData.isInGuideScene)
			{
				MissionDataCollector.CollectBuyProp(1);
				TalkingDataAnalytics.ItemUse(_data.propInfo.type);
			}
		}
		
		public void UpdateCD()
		{
			// Each call removes 0.01 seconds; with a missileCDTime of 3, the button re-enables
			// after about 300 calls.
			cdTime -= 0.01f;
			sprCDTag.fillAmount = cdTime/GameData.missileCDTime;
			if(sprCDTag.fillAmount <= 0)
			{
				btnUse.isEnabled = true;
				if( IsInvoking("UpdateCD") )
					CancelInvoke("UpdateCD");
			}
		}
	}
}
