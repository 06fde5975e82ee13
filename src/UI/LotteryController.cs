using UnityEngine;
using System;
using System.Collections.Generic;

namespace UI
{
	/// <summary>
	/// Holds the awards LotteryStartButton draws and grants them.
	/// </summary>
	public class LotteryController : MonoBehaviour
	{
		public LotteryAwardShowController awardShowController;

		[NonSerialized]
		public List<LotteryAwardData> lotteryAwardDatas = new List<LotteryAwardData>();

		/// <summary>
		/// CostInfo.Cost only checks the balance, so the price is taken off here (Lottery prices are
		/// paid in diamonds) before the awards are granted. The draw's time is recorded per currency;
		/// LotteryButton's red dot counts the free hours from it.
		/// </summary>
		public void CalculatAward(CostInfo cost)
		{
			long now = UIInfo.ConvertDateTimeLong(DateTime.Now);
			if (cost.type == CostType.Gold)
			{
				Interface.GoldChange(CommonUtil.GetDataInt("GoldCount", 500) - cost.value);
				UserAllInfo.allInfo.lastGoldLotteryTime = now;
			}
			else
			{
				Interface.DiamondChange(CommonUtil.GetDataInt("DiamondCount", 20) - cost.value);
				UserAllInfo.allInfo.lastDiamondLotteryTime = now;
			}
			foreach (LotteryAwardData award in lotteryAwardDatas)
			{
				CommonUtil.setLocalRewardByType((int)award.type, award.count);
			}
			Interface.RecordChange();
			awardShowController.ShowAwards(lotteryAwardDatas);
		}
	}
}
