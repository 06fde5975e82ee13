/*
 * Shows one gold pack looked up by goldId and buys it on click through the pack's own Cost call. A
 * pack that is not found leaves the labels unset and makes clicks do nothing.
 */
using UnityEngine;

namespace UI
{
    public class MoneyBuyGoldButton : MonoBehaviour
    {
        public int goldId;//存储按钮是在哪一次购买中。
        public UILabel buyCountLabel, handselCountLabel, payCountLabel;
        public GameObject hotTag;

        private DynamicGoldData _data;

        void Start()
        {
            _data = DynamicGoldController.instance.GetGolddDataById(goldId);
            if (_data == null)
                return;
            buyCountLabel.text = "x" + _data.count;//买的个数
            // The bonus is the share by which count exceeds the price converted to gold, rounded
            // up. With price 6 and YuanToGold 100 the base is 600, so count 660 gives 100 * 60 /
            // 600 = 10 percent.
            int addPercent = Mathf.CeilToInt(100 * (_data.count - _data.costInfo.value * CostInfo.YuanToGold) /
                (_data.costInfo.value * CostInfo.YuanToGold));////赠多少个
            // Zero or less shows the full-price text.
            if (addPercent > 0)//是否有返利
            {
                handselCountLabel.text = "返利[FFF000]" + addPercent + "%[-]";
            }
            else
            {
                handselCountLabel.text = "全价";
            }
            _data.costInfo.UpdateLabel(payCountLabel);//品级的价格
            hotTag.SetActive(_data.isHot);
        }

        public void OnClick()
        {//按钮是否可以点击
            if (_data == null)
                return;
            BuyGold();
        }

        /// <summary>
        /// 购买，完成后调用通知类
        /// </summary>
        public void BuyGold()
        {
            _data.Cost();
        }
    }
}
