/*
 * Keeps the diamond packs offered in the store and answers lookups on them. Awake picks either the
 * big-icon or the small-icon set and sorts it by ascending count, and every scan below relies on
 * that order. Dialogs and prop purchases reach the controller through the static instance. They
 * ask for a pack by id, by the diamonds still needed, by a price limit, or for the next larger or
 * smaller pack. Each DynamicDiamondData pays its own price through its CostInfo and, on success,
 * adds its count to the player's saved diamond balance.
 */
using System;
using UnityEngine;

namespace UI
{
    /// <summary>
    /// 动态价格钻石控制器.
    /// </summary>
    public class DynamicDiamondController : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake, so callers reach the controller that woke most recently.
        /// </summary>
        public static DynamicDiamondController instance = null;

        public DynamicDiamondData[] diamondDatas = null;//全部数据
        public DynamicDiamondData[] bigDiamond = null;  //大图标的钻石
        public DynamicDiamondData[] smallDiamond = null;//小图标的钻石

        public bool isBig = true;                       //商店栏显示的钻石是大图标的还是小图标的

        void Awake()
        {
            instance = this;
            // The chosen array is the same object as bigDiamond or smallDiamond, so the sort below
            // reorders that array in place. It must be assigned, because Array.Sort throws on
            // null.
            diamondDatas = isBig ? bigDiamond : smallDiamond;
            UpdateDiamondData();
        }

        public void UpdateDiamondData()
        {
            // Ascending count order is what every scan below assumes. Equal counts keep no
            // guaranteed order, because Array.Sort is unstable.
            Array.Sort(diamondDatas, (DynamicDiamondData d1, DynamicDiamondData d2) =>
            {
                return d1.count.CompareTo(d2.count);
            });
        }

        public DynamicDiamondData GetDiamondDataById(int diamondId)
        {
            for (int i = 0; i < diamondDatas.Length; i++)
            {
                if (diamondDatas[i].diamondId == diamondId)
                {
                    return diamondDatas[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the smallest pack that covers needCount. With counts 60, 300, 980, a need of 100
        /// gives 300 and a need of 2000 falls through to 980. An empty array throws on the
        /// fallback.
        /// </summary>
        public DynamicDiamondData GetDiamondDataByNeedCount(int needCount)
        {
            for (int i = 0; i < diamondDatas.Length; i++)
            {
                if (needCount <= diamondDatas[i].count)
                {
                    return diamondDatas[i];
                }
            }
            return diamondDatas[diamondDatas.Length - 1];
        }

        /// <summary>
        /// Scans in count order, not price order. It returns the first pack whose price is at least
        /// payValue, or the last pack when none reaches it.
        /// </summary>
        public DynamicDiamondData GetDiamondDataByPayValue(int payValue)
        {
            for (int i = 0; i < diamondDatas.Length; i++)
            {
                if (payValue <= diamondDatas[i].costInfo.value)
                {
                    return diamondDatas[i];
                }
            }
            return diamondDatas[diamondDatas.Length - 1];
        }

        /// <summary>
        /// Steps up one pack and wraps around: with counts 60, 300, 980, a count of 300 gives 980
        /// and 980 gives 60.
        /// </summary>
        public DynamicDiamondData GetBiggerThan(int count)
        {
            for (int i = 0; i < diamondDatas.Length; i++)
            {
                if (count < diamondDatas[i].count)
                {
                    return diamondDatas[i];
                }
            }
            return diamondDatas[0];
        }

        /// <summary>
        /// Steps down one pack from the end and wraps around: with counts 60, 300, 980, a count of
        /// 300 gives 60 and 60 gives 980.
        /// </summary>
        public DynamicDiamondData GetSmallerThan(int count)
        {
            for (int i = diamondDatas.Length - 1; i >= 0; i--)
            {
                if (count > diamondDatas[i].count)
                {
                    return diamondDatas[i];
                }
            }
            return diamondDatas[diamondDatas.Length - 1];
        }
    }

    /// <summary>
    /// 动态钻石信息.
    /// </summary>
    [Serializable]
    public class DynamicDiamondData
    {
        public int diamondId;
        public int count;
        public CostInfo costInfo = null;

        public bool isHot = false;

        /// <summary>
        /// Only a successful payment credits the diamonds; a failed one changes nothing.
        /// </summary>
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
            UnityEngine.Debug.LogError("GameData.diamondCount..." + GameData.diamondCount);
            UnityEngine.Debug.LogError("count..."+count);
            UnityEngine.Debug.LogError("diamondId..."+diamondId);
            // The balance is reloaded from saved data before count is added, falling back to 20
            // when nothing is stored, so the new total builds on the persisted value.
            GameData.diamondCount = CommonUtil.GetDataInt("DiamondCount", 20);
            Interface.DiamondChange(GameData.diamondCount + count, true, (bool ondone) => {
                SoundManager.instance.PlayBuySuccess();
                // A caller-supplied next replaces the default success display and receives true
                // once the diamond change completes.
                if (next != null)
                {
                    next(true);
                }
                else
                {
                    costInfo.ShowSuccess();
                }
            });
            // A payment of value 6 or more sets the recharge flag through Interface, but only
            // while it is still unset.
            if(costInfo.value >= 6 && !GameData.hasRechargeDiamond)
            {
                Interface.HasRechargeDiamond();
            }
            EventController.instance.CollectDataByType(EventContentType.AddUpRecharge, count);
            // Reports as a reward only the part of count beyond what the price buys at the
            // CostInfo.YuanToDiamond rate.
            TalkingDataAnalytics.CurrencyReward(count-costInfo.value*CostInfo.YuanToDiamond,false,"充值钻石");
        }

        public void myInit(int mdiamondId, int mcount, CostInfo mcostInfo)
        {
            diamondId = mdiamondId;
            count = mcount;
            costInfo = mcostInfo;
        }
    }
}
