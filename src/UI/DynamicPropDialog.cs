/*
 * Lets the player pick a quantity of the prop selected in DynamicPropController and buy it. Each
 * opening resets the quantity to the prop's backCount. With auto-pay on, the purchase starts by
 * itself one second later.
 */
using UnityEngine;

namespace UI
{
    /// <summary>
    /// 动态道具对话框.
    /// </summary>
    public class DynamicPropDialog : MonoBehaviour
    {
        public UILabel labTitle;
        public UILabel labCostCount;
        public UILabel labPropCount;
        public UISprite sprCostIcon;
        public UISprite sprPropIcon;

        DynamicPropData _data;
        bool isTryTo = false;

        void OnEnable()
        {
            _data = DynamicPropController.instance.GetSeletedDyanmicProp();
            if (_data == null)
            {
                DialogRootController.instance.CloseDialog();
                return;
            }
            labTitle.text = _data.PropData.propName + "不足";
            _data.PropCount = _data.backCount;
            sprPropIcon.spriteName = _data.PropData.propIconName;
            UpdateInfo();

            isTryTo = false;

            if (FunctionSwitchController.instance.IsAutoPay)
            {
                // Cancelling first keeps at most one pending automatic purchase, and OnDisable
                // cancels it if the dialog closes before it fires.
                if (IsInvoking("BuyProp"))
                {
                    CancelInvoke("BuyProp");
                }
                Invoke("BuyProp", 1);
            }
        }

        void OnDisable()
        {
            if (IsInvoking("BuyProp"))
            {
                CancelInvoke("BuyProp");
            }
        }

        void UpdateInfo()
        {
            labPropCount.text = _data.PropCount.ToString();
            labCostCount.text = _data.DiamondCount.ToString();
        }

        public void BuyProp()
        {
            // isTryTo allows a single attempt per opening, so a manual tap and the timed call
            // cannot both buy.
            if (_data == null || isTryTo)
            {
                return;
            }
            DialogRootController.instance.CloseDialog();
            isTryTo = true;
            // Passing true sends the purchase down the pay-for-a-diamond-pack path whatever the
            // auto-pay switch says.
            _data.Cost(true);
        }

        public void Left()
        {
            // The PropCount setter stops the quantity from dropping below 1: at 1, pressing Left
            // leaves it at 1.
            _data.PropCount--;
            UpdateInfo();
        }

        public void Right()
        {
            _data.PropCount++;
            UpdateInfo();
        }
    }
}
