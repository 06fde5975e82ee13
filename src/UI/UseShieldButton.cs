/*
 * Drives the in-race shield button. It shows the stored shield count, spends one per click, or
 * buys one with diamonds when none are left. It also shows a use hint while a warning is active
 * and the shield is ready. Unlike the missile button, its cooldown is read every frame from
 * GameData.useShieldCDTime, which this class never counts down itself.
 */
using UnityEngine;

namespace UI
{
	public class UseShieldButton : MonoBehaviour 
	{
		public UILabel labCount;
		public UILabel labCostCount;

		public UISprite sprCDTag;
		public UISprite sprCostIcon;
		
		public UIButton btnUse;
		
		public GameObject goBuyTip;
		public GameObject goCountInfo;
		public GameObject goUseTip;
		
		int propIndex = 3;
		
		int tempCount = -1;
		
		PropData _data;
		
		private float cdTime;
		
		void OnEnable()
		{
			sprCDTag.fillAmount = 0;
			_data = PropSelectedInfo.instance.propDatas[propIndex - 1];
			_data.buyCost.UpdateLabel(labCostCount);
			_data.buyCost.UpdateIcon(sprCostIcon);
			UpdateInfo();
		}
		
		void Update()
		{
			UpdateCD();
			if(!GameData.isInGuideScene) //如果在引导界面, 则特殊显示
				UpdateInfo();
			if( GameData.isWarning && GameData.useShieldCDTime <= 0 )
			{
				if( !goUseTip.activeSelf )
					goUseTip.SetActive(true);
			}
			else if( goUseTip.activeSelf )
				goUseTip.SetActive(false);
		}
		
		private void UpdateInfo()
		{
			if(tempCount != GameData.propDatas[propIndex].propCount)
			{
				tempCount = GameData.propDatas[propIndex].propCount;
				labCount.text = GameData.propDatas[propIndex].propCount + "";
				// The buy tip shows whenever the count is 0 or less.
				goBuyTip.SetActive(GameData.propDatas[propIndex].propCount <= 0);
			}
		}
		
		private void OnClick()
		{
			// The count and diamonds are reloaded from stored values before the choice; diamonds
			// default to 20 when nothing is stored.
			GameData.propDatas[propIndex].propCount = CommonUtil.GetDataInt("Prop" + propIndex + "Count", 0);
			if(GameData.propDatas[propIndex].propCount <= 0)//如果个数不够, 则动态显示钻石购买
			{
				GameData.diamondCount = CommonUtil.GetDataInt("DiamondCount", 20);
				
				// With enough diamonds, the price is deducted, saved and reported, and the shield
				// is used at once without changing the stored count; otherwise the purchase offer
				// opens.
				if( GameData.diamondCount >= _data.buyCost.value )
				{
					GameData.diamondCount -= _data.buyCost.value;
					Interface.DiamondBuyProp(propIndex, GameData.propDatas[propIndex].propCount, GameData.diamondCount, null);
					
					TalkingDataAnalytics.ItemPurchase(_data.propInfo.type, 1, _data.buyCost); //钻石购买道具统计
					
					CommonUtil.SetDataInt("DiamondCount", GameData.diamondCount);
					
					EventController.instance.CollectDataByType(EventContentType.AddUpCostDiamond, _data.buyCost.value);
					UpdateInfo();
					UseShield();
				}
				else
				{
					DynamicPropController.instance.ShowDyanmicProp(propIndex);
				}
			}
			else
			{
				Interface.PropCountChange(propIndex, --GameData.propDatas[propIndex].propCount);
				UpdateInfo();
				UseShield();
			}
		}
		
		private void UseShield()
		{	
			PlayExeMessage.instance.UseShield();
			
			btnUse.isEnabled = false;
			
			// The overlay is set full for now; the next Update replaces it with the shared
			// cooldown ratio.
			sprCDTag.fillAmount = 1;
			
			if(!GameData.isInGuideScene)
			{
				MissionDataCollector.CollectBuyProp(1);
				TalkingDataAnalytics.ItemUse(_data.propInfo.type);
			}
		}
		
		public void UpdateCD()
		{
			// Ratio of remaining to full shield cooldown; for example, 2 of 8 seconds fills a
			// quarter, and the button re-enables once it reaches 0.
			sprCDTag.fillAmount = GameData.useShieldCDTime / GameData.shieldCDTime;
			if(sprCDTag.fillAmount <= 0)
			{
				btnUse.isEnabled = true;
			}
		}
	}
}
