/*
 * Does for gold packs what the diamond controller does for diamonds. It selects the big-icon or
 * small-icon set, sorts it by ascending count, and answers lookups by id, by gold still needed, by
 * price limit, and for the next larger or smaller pack with wrap-around.
 * GoldDeficiencyByMoneyDialog steps through these packs. Each DynamicGoldData pays its price
 * through its CostInfo and then adds its count to the saved gold balance.
 */
using System;
using UnityEngine;

namespace UI
{
    /// <summary>
    /// 动态价格金币控制器.
    /// </summary>
    public class DynamicGoldController : MonoBehaviour
    {
        public static DynamicGoldController instance = null;

        public DynamicGoldData[] goldDatas = null;//全部数据
        public DynamicGoldData[] smallGold = null;//小图标的金币
        public DynamicGoldData[] bigGold = null;        //大图标的金币 

        public bool isBig = true;                       //商店栏显示的金币是大图标的还是小图标的

        void Awake()
        {
            instance = this;
            // The sort reorders the chosen bigGold or smallGold array itself, so that array must
            // be assigned.
            goldDatas = isBig ? bigGold : smallGold;
            UpdateDiamondData();
        }

        public void UpdateDiamondData()
        {
            // Sorts the gold packs by ascending count, the order every scan below assumes.
            Array.Sort(goldDatas, (DynamicGoldData d1, DynamicGoldData d2) =>
            {
                return d1.count.CompareTo(d2.count);
            });
        }

        public DynamicGoldData GetGolddDataById(int goldId)
        {
            for (int i = 0; i < goldDatas.Length; i++)
            {
                if (goldDatas[i].goldId == goldId)
                {
                    return goldDatas[i];
                }
            }
            return null;
        }

        /// <summary>
        /// With counts 500, 2000, 5000, a need of 1200 gives 2000. A need above 5000 falls back to
        /// the last pack.
        /// </summary>
        public DynamicGoldData GetGoldDataByNeedCount(int needCount)
        {
            for (int i = 0; i < goldDatas.Length; i++)
            {
                if (needCount <= goldDatas[i].count)
                {
                    return goldDatas[i];
                }
            }
            return goldDatas[goldDatas.Length - 1];
        }

        /// <summary>
        /// Returns the first pack in count order whose price is at least payValue, or the last pack
        /// when none reaches it.
        /// </summary>
        public DynamicGoldData GetGoldDataByPayValue(int payValue)
        {
            for (int i = 0; i < goldDatas.Length; i++)
            {
                if (payValue <= goldDatas[i].costInfo.value)
                {
                    return goldDatas[i];
                }
            }
            return goldDatas[goldDatas.Length - 1];
        }

        /// <summary>
        /// Wraps to the smallest pack when count is at or above the largest.
        /// </summary>
        public DynamicGoldData GetBiggerThan(int count)
        {
            for (int i = 0; i < goldDatas.Length; i++)
            {
                if (count < goldDatas[i].count)
                {
                    return goldDatas[i];
                }
            }
            return goldDatas[0];
        }

        /// <summary>
        /// Wraps to the largest pack when count is at or below the smallest: with counts 500, 2000,
        /// 5000, a count of 500 gives 5000.
        /// </summary>
        public DynamicGoldData GetSmallerThan(int count)
        {
            for (int i = goldDatas.Length - 1; i >= 0; i--)
            {
                if (count > goldDatas[i].count)
                {
                    return goldDatas[i];
                }
            }
            return goldDatas[goldDatas.Length - 1];
        }
    }

    /// <summary>
    /// 动态金币信息.
    /// </summary>
    [Serializable]
    public class DynamicGoldData
    {
        public int goldId;
        public int count;
        public CostInfo costInfo = null;

        public bool isHot = false;

        public void Cost()
        {
            costInfo.Cost(null, (bool isSuccess) =>
                {
                    if (isSuccess)
                    {
                        CostSuccess();
                    }
                });
        }

        public void CostSuccess(Action<bool> next = null)
        {
            // Reloads the saved balance before adding count, using 500 when nothing is stored.
            GameData.goldCount = CommonUtil.GetDataInt("GoldCount", 500);
            // When the change completes, the purchase sound plays and then either next(true) runs
            // or the CostInfo shows its own success message.
            Interface.GoldChange(GameData.goldCount + count, true, (bool ondone) => {
                SoundManager.instance.PlayBuySuccess();
                if (next != null)
                {
                    next(true);
                }
                else
                {
                    costInfo.ShowSuccess();
                }
            });
            // Uses the same threshold and flag as diamond purchases: a payment of value 6 or more
            // marks the player as having recharged.
            if (costInfo.value >= 6 && !GameData.hasRechargeDiamond)
            {
                Interface.HasRechargeDiamond();
            }           
            EventController.instance.CollectDataByType(EventContentType.AddUpRechargeGold, count);
            // The reward reported is count minus what the price buys at the CostInfo.YuanToGold
            // rate.
            TalkingDataAnalytics.CurrencyReward(count - costInfo.value * CostInfo.YuanToGold, false, "充值金币");
        }

        public void myInit(int mgoldId, int mcount, CostInfo mcostInfo)
        {
            goldId = mgoldId;
            count = mcount;
            costInfo = mcostInfo;
        }
    }
}
