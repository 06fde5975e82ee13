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
		/// CostInfo.Cost only checks the balance, so the price is taken off here, in the same
		/// change as the gold and diamonds won (Lottery prices are paid in diamonds). The draw's
		/// time is recorded per currency; LotteryButton's red dot counts the free hours from it.
		/// </summary>
		public void CalculatAward(CostInfo cost)
		{
			GameData.goldCount = CommonUtil.GetDataInt("GoldCount", 500);
			GameData.diamondCount = CommonUtil.GetDataInt("DiamondCount", 20);
			int gold = GameData.goldCount - (cost.type == CostType.Gold ? cost.value : 0);
			int diamond = GameData.diamondCount - (cost.type == CostType.Diamond || cost.type == CostType.Lottery ? cost.value : 0);
			foreach (LotteryAwardData award in lotteryAwardDatas)
			{
				switch (award.type)
				{
					case LotteryAwardType.Gold:
						gold += award.count;
						break;
					case LotteryAwardType.Diamond:
						diamond += award.count;
						break;
					case LotteryAwardType.Missile:
						PropSelectedInfo.instance.AddPropsCount(PropType.Missile, award.count, true);
						break;
					case LotteryAwardType.StartSprint:
						PropSelectedInfo.instance.AddPropsCount(PropType.StartSprint, award.count, true);
						break;
					case LotteryAwardType.Reserve:
						PropSelectedInfo.instance.AddPropsCount(PropType.Reserve, award.count, true);
						break;
					case LotteryAwardType.Shield:
						PropSelectedInfo.instance.AddPropsCount(PropType.Shield, award.count, true);
						break;
					case LotteryAwardType.RevivalSprint:
						PropSelectedInfo.instance.AddPropsCount(PropType.RevivalSprint, award.count, true);
						break;
					case LotteryAwardType.Performance:
						PropSelectedInfo.instance.AddPropsCount(PropType.Performance, award.count, true);
						break;
					case LotteryAwardType.Nitrogen:
						PropSelectedInfo.instance.AddPropsCount(PropType.AddNitrogen, award.count, true);
						break;
					default:
						// Weapons, seasons and the motor have no server call of their own.
						CommonUtil.setLocalRewardByType((int)award.type, award.count);
						break;
				}
			}
			Interface.GoldChange(gold, false);
			Interface.DiamondChange(diamond, false);

			long now = UIInfo.ConvertDateTimeLong(DateTime.Now);
			if (cost.type == CostType.Gold)
			{
				UserAllInfo.allInfo.lastGoldLotteryTime = now;
				CommonUtil.SetDataLong(GameData.LAST_GOLD_LOTTERY_TIME, now);
			}
			else
			{
				UserAllInfo.allInfo.lastDiamondLotteryTime = now;
				CommonUtil.SetDataLong(GameData.LAST_DIAMOND_LOTTERY_TIME, now);
			}
			awardShowController.ShowAwards(lotteryAwardDatas);
		}
	}
}
