/*
 * Offers the missile prop configured on DynamicPropController and buys it with money. The price
 * shown is the money cost of the matching diamond pack. There are no quantity buttons, so the
 * amount is the prop's backCount, raised to 1 if lower. With auto-pay on, the purchase starts one
 * second after opening.
 */
using UnityEngine;

namespace UI
{
    public class MissileBuyDialog : MonoBehaviour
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
            _data = DynamicPropController.instance.missilePropData;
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

            // The ad is tied to the sprite name, so it plays only when the configured prop uses
            // the missile icon.
            if (sprPropIcon.spriteName == "Icon_Prop_Missile")
            {
                Debug.LogError("导弹个数为零时............");
                BillingManager.ShowAd(27);
            }
            if (FunctionSwitchController.instance.IsAutoPay)
            {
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
			// The label shows the diamond pack's price, not a diamond amount, and the pack is
			// cached on first use.
			_data.DiamondData.costInfo.UpdateLabel(labCostCount);
        }

        public void BuyProp()
        {
            if (_data == null || isTryTo)
            {
                return;
            }
            DialogRootController.instance.CloseDialog();
            isTryTo = true;
            // Grants the props directly after paying the pack price, without crediting or spending
            // any diamonds.
            _data.Cost_ByMoney(true);
        }
    }
}
