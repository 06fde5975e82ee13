/*
 * Describes the props a player can buy when running short and carries out those purchases.
 * DynamicPropController keeps the list and remembers which prop id a dialog should display, and
 * the dialog reads it back through GetSeletedDyanmicProp. Each DynamicPropData prices a quantity
 * of its prop in diamonds and maps that amount to a diamond pack from DynamicDiamondController. It
 * then either spends owned diamonds, buys the pack with money and spends the diamonds, or pays the
 * pack's money price and grants the props directly.
 */
using UnityEngine;

namespace UI
{
    /// <summary>
    /// 动态道具控制器.
    /// </summary>
    public class DynamicPropController : MonoBehaviour
    {
        public static DynamicPropController instance = null;

        public DynamicPropData[] propDatas;
        public DynamicPropData missilePropData;

        int showPropId = 0;

        void Awake()
        {
            instance = this;
        }

        /// <summary>
        /// Returns null for an unknown id, and the dialogs close when they get null.
        /// </summary>
        public DynamicPropData GetDynamicPropById(int propId)
        {
            for (int i = 0; i < propDatas.Length; i++)
            {
                if (propDatas[i].propId == propId)
                {
                    return propDatas[i];
                }
            }
            return null;
        }

        public DynamicPropData GetSeletedDyanmicProp()
        {
            return GetDynamicPropById(showPropId);
        }

        /// <summary>
        /// The id is stored before the dialog is shown so that the dialog's OnEnable can look it
        /// up.
        /// </summary>
        public void ShowDyanmicProp(int propId)
        {
            showPropId = propId;
            DialogRootController.instance.ShowDialog(DialogType.PropDeficiency);
        }

        public void ShowDyanmicMissileProp(int propId)
        {
            showPropId = propId;
            DialogRootController.instance.ShowDialog(DialogType.MissileBuy);
        }
    }

    /// <summary>
    /// 动态道具信息.
    /// </summary>
    [System.Serializable]
    public class DynamicPropData
    {
        public int propId;
        public int backCount;

        private PropData _propData = null;
        public PropData PropData
        {
            get
            {
                if (_propData == null)
                {
                    // propId is 1-based against PropSelectedInfo's array, so prop 1 reads element
                    // 0. The result is cached for later reads.
                    _propData = PropSelectedInfo.instance.propDatas[propId - 1];
                }
                return _propData;
            }
        }

        int propCount;
        public int PropCount
        {
            get
            {
                return propCount;
            }
            set
            {
                // Values of zero or less become 1, so the dialogs' decrement button never goes
                // below one prop. myInit writes the field directly and skips this clamp.
                propCount = value<=0?1:value;
            }
        }

        public DynamicDiamondData _diamondData = null;
        public DynamicDiamondData DiamondData
        {
            get
            {
                if (_diamondData == null)
                {
                    // Cached on first access, so the pack chosen for the first DiamondCount stays
                    // even after PropCount changes.
                    _diamondData = DynamicDiamondController.instance.GetDiamondDataByNeedCount(DiamondCount);
                }
                return _diamondData;
            }
        }

        public int DiamondCount
        {
            get
            {
                // For 3 props costing 20 diamonds each, this is 60.
                return PropCount * PropData.buyCost.value;
            }
        }

        public void Cost(bool isBuyNow = false)
        {
            // The money path pays for a whole diamond pack and credits it through
            // DiamondData.CostSuccess. Only then does it spend DiamondCount diamonds on the props.
            if (FunctionSwitchController.instance.IsAutoPay || isBuyNow)
            {
                DiamondData.costInfo.Cost(null, (bool isSuccess) =>
                    {
                        if (isSuccess)
                        {
                            DiamondData.CostSuccess();
                            CostSuccess();
                        }
                    });
			}
            else
            {
                Debug.LogError("diamond count " + DiamondCount + "  gamedata " + GameData.diamondCount);
                // Example: needing 60 diamonds with 45 owned queues the purchase and opens the
                // deficiency dialog with a shortfall of 15.
                if (DiamondCount > GameData.diamondCount)
                {
                    Debug.LogError("1");
                    DiamondBuyQueue.instance.AddBuyProp(DiamondCount);
                    DiamondDeficiencyDialog.ShortDiamond = DiamondCount - GameData.diamondCount;
                    DialogRootController.instance.ShowDialog(DialogType.DiamondDeficiency);
                }
                else
                {
                    Debug.LogError("2");
                    CostSuccess();
                }
            }
        }

        public void Cost_ByMoney(bool isBuyNow = false)
        {
            // Both branches pay the diamond pack's price and, on success, grant the props without
            // crediting or spending any diamonds.
            if (FunctionSwitchController.instance.IsAutoPay || isBuyNow)
            {

                DiamondData.costInfo.Cost(null,(bool isSuccess)=>{
                   
                    if (isSuccess)
                    {
                        CostSuccess_ByMoney();
                    }

                });

            }
            else
            {
                DiamondData.costInfo.Cost(null,(bool isSuccess)=>{
                    if (isSuccess)
                    {
                        CostSuccess_ByMoney();
                    }
                });
            }
        }

        void CostSuccess()
        {
            TalkingDataAnalytics.ItemPurchase(PropData.propInfo.type, PropCount, DiamondCount * CostInfo.DiamondToGold);
            // Arguments evaluate left to right. The new prop total is computed first, then
            // GameData.diamondCount is reduced by DiamondCount, and the call receives that new
            // balance.
            Interface.DiamondBuyProp(propId,GameData.propDatas[propId].propCount+PropCount, GameData.diamondCount -= DiamondCount, (bool ondone) =>
                {
                    DialogRootController.instance.ShowDialog(DialogType.BuySuccess);
                });
        }
        
        public void CostSuccess_ByMoney()
        {
            Debug.LogError("propId : "+ propId + "  "+ PropData.propIndex + "   propIndex " +PropData.propInfo.type);
            TalkingDataAnalytics.ItemPurchase(PropData.propInfo.type, PropCount, DiamondData.costInfo);
            // Only the prop count changes here; the diamond balance is left alone.
            Interface.PropCountChange(propId,GameData.propDatas[propId].propCount + PropCount, (bool ondone) =>
                {
                    DialogRootController.instance.ShowDialog(DialogType.BuySuccess);                
                });
        }


        public void myInit(int mpropCount)
        {
            propCount = mpropCount;
        }
    }
}
