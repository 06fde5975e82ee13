/*
 * Offers the gold pack that covers a shortfall set beforehand in the static ShortDiamond, keeping
 * its price near the configured maximum. The player can step to other packs before buying with
 * money. With auto-pay on, the purchase runs by itself one second after opening.
 */
using UnityEngine;

namespace UI
{
    /// <summary>
    /// 模仿派对岛里跳转购买钻石的购买界面.
    /// </summary>
    public class GoldDeficiencyByMoneyDialog : MonoBehaviour
    {
        public UILabel labCost;
        public UILabel labCount;
        /// <summary>
        /// Callers set this before the dialog opens, and it is read as the gold still needed.
        /// </summary>
        public static int ShortDiamond = 0;

        DynamicGoldData _data;
        bool isTryTo = false;

        void OnEnable()
        {
            _data = DynamicGoldController.instance.GetGoldDataByNeedCount(ShortDiamond);
            // A pack priced above MaxPayValue is replaced by the first pack in count order whose
            // price is at least MaxPayValue, or by the largest pack.
            if (_data != null && _data.costInfo.value > FunctionSwitchController.instance.MaxPayValue)
            {
                _data = DynamicGoldController.instance.GetGoldDataByPayValue(FunctionSwitchController.instance.MaxPayValue);
            }
            if (_data == null)
            {
                DialogRootController.instance.CloseDialog();
                return;
            }
            UpdateInfo();

            isTryTo = false;

            if (FunctionSwitchController.instance.IsAutoPay)
            {
                if (IsInvoking("BuyGold"))
                {
                    CancelInvoke("BuyGold");
                }
                Invoke("BuyGold", 1);
            }
            Debug.LogError("金币不足......");
            BillingManager.ShowAd(21);

        }

        void OnDisable()
        {
            if (IsInvoking("BuyGold"))
            {
                CancelInvoke("BuyGold");
            }
        }

        void UpdateInfo()
        {
            _data.costInfo.UpdateLabel(labCost);
            labCount.text = _data.count.ToString();
        }

        public void BuyGold()
        {
            // Allows one purchase per opening, whether tapped or timed.
            if (_data == null || isTryTo)
            {
                return;
            }
            DialogRootController.instance.CloseDialog();
            isTryTo = true;
            _data.Cost();
        }

        public void Left()
        {
            // Steps down one pack and wraps from the smallest to the largest; Right wraps the
            // other way.
            _data = DynamicGoldController.instance.GetSmallerThan(_data.count);
            UpdateInfo();
        }

        public void Right()
        {
            _data = DynamicGoldController.instance.GetBiggerThan(_data.count);
            UpdateInfo();
        }
    }
}
