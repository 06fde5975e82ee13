/*
 * Holds the gift packages and the show points that each name two gift ids. The gift list starts as
 * the one set in the scene and is replaced by server JSON through UpdateSpreeData. A request by
 * show point, by id or by motor index first checks for a popup ad. Otherwise it picks a gift,
 * stores it in currentSpree and opens the gift dialog. The dialogs read that choice back and hand
 * purchases to TryBuySpree, which acts on the gift's cost type. currentSpIndex records whether a
 * point's first or second gift is on screen.
 */
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json.Linq;
using LevelEditor;

namespace UI
{

    /// <summary>
    /// 活动内容模型.
    /// </summary>
    public class DynamicSpreeController : MonoBehaviour
    {
        public static DynamicSpreeController instance = null;

        [HideInInspector]
        public List<DynamicSpreeData> spreeDatas = null;
        public List<DynamicSpreeData> localSpreeDatas = null;

        public DynamicSpreeShowInfo[] spreeShowInfos;

        /// <summary>
        /// The gift dialogs read this back through GetSeletedData. Only ShowSpree sets it, just
        /// before opening the dialog.
        /// </summary>
        public DynamicSpreeData currentSpree = null;
        public int currentShowPointIndex = 0;
        public int currentSpIndex = 0;

        JObject tempAward = null;
        string tempStr;
        string[] tempStrArray;
        int tempIndex;
		DynamicSpreeData monthSpreeData;

        void Awake()
        {
            currentShowPointIndex = 0;
            // Until UpdateSpreeData runs, the lookups work on the list set in the Inspector.
            spreeDatas = localSpreeDatas;
            instance = this;
        }

        public void UpdateSpreeData(JToken data)
        {
            // Each call replaces the whole list, so gifts missing from the new data are dropped.
            spreeDatas = new List<DynamicSpreeData>();
            DynamicSpreeData _data;
            foreach (JToken item in data)
            {
                _data = new DynamicSpreeData();
                // A failed parse leaves the field at 0.
                int.TryParse(item["id"].ToString(), out _data.spreeId);
                int.TryParse(item["sort"].ToString(), out _data.sort);
                _data.spreeName = item["name"].ToString();
                _data.iconName = item["icon"].ToString();

                DynamicSpreeItem _item;
                // Each award entry is itself an array of item id then count; for example, [3, 5]
                // gives item 3 with count 5.
                JArray itemArray = item["award"] as JArray;
                if (itemArray != null)
                {
                    for (int i = 0; i < itemArray.Count; i++)
                    {
                        _item = new DynamicSpreeItem();
                        JArray tempArray = itemArray[i] as JArray;
                        int.TryParse(tempArray[0].ToString(), out _item.itemId);
                        int.TryParse(tempArray[1].ToString(), out _item.count);
                        _data.contents.Add(_item);
                    }
                }
                // Only the exact string "1" counts as true.
                _data.isHot = item["hot"].ToString().Equals("1");
                _data.isBuyMore = item["buy_more"].ToString().Equals("1");
                _data.isReceive = item["receive"].ToString().Equals("1");
                // Purchase state comes from saved data under "Spree" plus the id, so it survives a
                // data refresh.
                _data.hasBuy = CommonUtil.GetDataBool("Spree" + _data.spreeId, false);
                // int.Parse throws when type is not a number, unlike the TryParse calls above.
                _data.costType = (SpreeCostType)(int.Parse(item["type"].ToString()));
                tempStr = item["price"].ToString();
                tempStrArray = tempStr.Split(',');
                // FirstSpree and DiamondBuy prices hold only an amount, while RMBBuy and
                // MonthSpree hold a pay code followed by an amount. The amount is divided by 100
                // using integer division, so "650" becomes 6 and "99" becomes 0. Other cost types
                // leave costInfo as it was.
                switch (_data.costType)
                {
                    case SpreeCostType.FirstSpree:
                        _data.costInfo.payCode = string.Empty;
                        int.TryParse(tempStrArray[0],out _data.costInfo.value);
                        _data.costInfo.value = _data.costInfo.value / 100;
                        _data.costInfo.type = CostType.Yuan;
                        break;
                    case SpreeCostType.DiamondBuy:
                        _data.costInfo.payCode = string.Empty;
                        int.TryParse(tempStrArray[0],out _data.costInfo.value);
                        _data.costInfo.value = _data.costInfo.value / 100;
                        _data.costInfo.type = CostType.Diamond;
                        break;
                    case SpreeCostType.RMBBuy:
                        _data.costInfo.payCode = tempStrArray[0];
                        int.TryParse(tempStrArray[1],out _data.costInfo.value);
                        _data.costInfo.value = _data.costInfo.value / 100;
                        _data.costInfo.type = CostType.Yuan;
                        break;
                    case SpreeCostType.MonthSpree:
                        _data.costInfo.payCode = tempStrArray[0];
                        int.TryParse(tempStrArray[1],out _data.costInfo.value);
                        _data.costInfo.value = _data.costInfo.value / 100;
                        _data.costInfo.type = CostType.MonthCard;
                        break;
                }
				// If the data holds several month-card gifts, only the last one is kept.
				if (_data.costType == SpreeCostType.MonthSpree)
				{
					monthSpreeData = _data;
				}
                spreeDatas.Add(_data);
            }
        }

        public void UpdateSpreeShowInfo(JArray data)
        {
            if (data == null)
            {
                return;
            }
            tempIndex = 0;
            foreach (JToken item in data)
            {
                // Show points are numbered from 1 in array order. Data with more entries than
                // spreeShowInfos throws.
                spreeShowInfos[tempIndex].showPointIndex = tempIndex + 1;
                int j = 0;
                foreach (JToken _data in item)
                {
                    // The first id of each inner array goes to slot 1. Every later id is written
                    // to slot 2, so the last one wins.
                    if (j == 0)
                    {
                        int.TryParse(_data.ToString(), out spreeShowInfos[tempIndex].showSpreeId1);
                    }
                    else
                    {
                        int.TryParse(_data.ToString(), out spreeShowInfos[tempIndex].showSpreeId2);
                    }
                    j++;
                }
                tempIndex++;
            }
        }

        /// <summary>
        /// 根据活动Id获取活动数据.
        /// </summary>
        public DynamicSpreeData GetSpreeDataById(int spreeId)
        {
            for (int i = 0; i < spreeDatas.Count; i++)
            {
                if (spreeDatas[i].spreeId == spreeId)
                {
                    return spreeDatas[i];
                }
            }
            return null;
        }

        /// <summary>
        /// 根据活动的sort属性获取活动数据.
        /// </summary>
        public DynamicSpreeData GetSpreeDataBySort(int sort)
        {
            for (int i = 0; i < spreeDatas.Count; i++)
            {
                Debug.LogError("spreeID is :" + spreeDatas[i].sort);
                if (spreeDatas[i].sort == sort)
                {
                    return spreeDatas[i];
                }
            }
            return null;
        }

        public DynamicSpreeData GetSeletedData()
        {
            return currentSpree;
        }

		public DynamicSpreeData GetMonthData()
		{
			return monthSpreeData;
		}

        public int GetCurrentShowPointIndex()
        {
            return currentShowPointIndex;
        }

        public int CurrentSpIndex
        {
            get
            {
                return currentSpIndex;
            }
        }

        public bool ShowSpree(int spreeId, int spIndex)
        {
            //优先看有没有已经登记过的，有的情况下从下面开始跳过，后面没有的情况下显示此页面
            PopupAds _ad = PopupAdsController.instance.GetAd(PopupAdsType.Spree, PopupAdsPos.PopupDialog, spreeId.ToString());
            // When an ad is registered for this gift, the ad is shown instead and the call counts
            // as shown.
            if (_ad != null)
            {
                DialogRootController.instance.ShowDialog(DialogType.PopAds);
                PopupAdsDialog.Instance.ShowAd(_ad);
                return true;
            }

            DynamicSpreeData _data = GetSpreeDataById(spreeId);
            // Set before the lookup, so it is recorded even when the gift is missing or already
            // bought.
            currentSpIndex = spIndex;
            if (_data != null)
            {
                // A one-time gift that has already been bought is not shown again.
                if (!_data.isBuyMore && _data.hasBuy)
                {
                    return false;
                }
                currentSpree = _data;
                DialogRootController.instance.ShowDialog(DialogType.DynamicSpree);
                Debug.LogError("这里....22");
                return true;
            }
            // A missing first-slot gift falls back to the second gift at the current show point.
            // The second slot never falls back, which ends the recursion.
            if (spIndex == 0)
            {
                currentSpIndex = 1;
                return ShowSpreeByPointIndex(currentShowPointIndex,1);
            }
            return false;
        }

        public bool ShowSpreeByPointIndex(int showPointIndex,int spIndex = 0)
        {
            for (int i = 0; i < spreeShowInfos.Length; i++)
            {
                if (spreeShowInfos[i].showPointIndex == showPointIndex)
                {
                    currentShowPointIndex = showPointIndex;
                    // The first gift is offered only while the second gift of the same point
                    // exists and has not been bought.
                    if (spIndex == 0)
                    {
                        DynamicSpreeData _data = GetSpreeDataById(spreeShowInfos[i].showSpreeId2);
                        if (_data == null || _data.hasBuy)
                        {
                            return false;
                        }
                        return ShowSpree(spreeShowInfos[i].showSpreeId1, spIndex);
                    }
                    return ShowSpree(spreeShowInfos[i].showSpreeId2, spIndex);
                }
            }
            // Reached when no show point carries this index.
            return false;
        }

        public int GetSpreeIdByMotor(int motorIndex)
        {
            // -1 means no gift contains this motor.
            int value = -1;
            for (int i = 0; i < spreeDatas.Count; i++)
            {
                if (spreeDatas[i].hasMotor(motorIndex))
                {
                    value = spreeDatas[i].spreeId;
                    break;
                }
            }
            return value;
        }

        public bool isSpreeContainMotor(int motorIndex)
        {
            return GetSpreeIdByMotor(motorIndex) != -1;
        }

        /// <summary>
        /// 根据Motor的帧数来弹出活动.
        /// </summary>
        /// <returns><c>true</c> if this instance is spree show by motor index.</returns>
        /// <param name="motorIndex">Motor index.</param>
        public bool ShowSpreeByMotor(int motorIndex)
        {
            // With no match, -1 is looked up as a gift id. The call then returns false unless an
            // ad or gift is registered under -1, and slot 1 prevents any fallback.
            return ShowSpree(GetSpreeIdByMotor(motorIndex), 1);
        }

        public void TryBuySpree(DynamicSpreeData _data)
        {
            // A one-time gift already bought is not granted again.
            if (_data == null || !_data.isBuyMore && _data.hasBuy)
            {
                return;
            }
            if (_data.costType == SpreeCostType.FirstSpree)
            {
                // A first-purchase gift is granted outright only once the player has recharged.
                // Otherwise the dialog closes and the diamond store opens.
                if (GameData.hasRechargeDiamond)
                {
                    Debug.LogError("1...");
                    DialogRootController.instance.CloseDialog();
                    _data.CostSuccess();
                }
                else
                {
                    Debug.LogError("2...");
                    DialogRootController.instance.CloseDialog();
                    StoreBoardController.instance.ShowDiamond();
                }
            }
            else if (_data.costType == SpreeCostType.FreeSpree)
            {
                Debug.LogError("3...");
                DialogRootController.instance.CloseDialog();
                _data.CostSuccess();
            }
            else if (_data.costType == SpreeCostType.FreeDiamod)
            {
                // Unlike the free gift above, a free diamond gift is granted without closing the
                // current dialog.
                Debug.LogError("5...");
                _data.CostSuccess();
            }
            else
            {
                Debug.LogError("4...");
                // Every other cost type goes through the gift's own payment.
                _data.BuySpree();
            }
        }

        /// <summary>
        /// 是否含有首充礼包.
        /// </summary>
        /// <returns><c>true</c>, if first spree was hased, <c>false</c> otherwise.</returns>
        public bool HasFirstSpree()
        {
            // An empty list gives false.
            if(spreeDatas.Count > 0)
            {
                foreach (var item in spreeDatas)
                {
                    if(item.costType == SpreeCostType.FirstSpree)
                    {
                        return true;
                    }
                }
                return false;
            }

            return false;
        }
    }
}
