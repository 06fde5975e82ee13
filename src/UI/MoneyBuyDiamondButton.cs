using UnityEngine;

namespace UI
{
    /// <summary>
    /// A diamond pack of the store's diamond page, as MoneyBuyGoldButton is for gold: its count, price and hot tag;
    /// a press buys it with money.
    /// </summary>
    public class MoneyBuyDiamondButton : MonoBehaviour
    {
        public int diamondId;
        public UILabel buyCountLabel, payCountLabel;
        public GameObject hotTag;

        private DynamicDiamondData _data;

        void Start()
        {
            _data = DynamicDiamondController.instance.GetDiamondDataById(diamondId);
            buyCountLabel.text = "x" + _data.count;
            _data.costInfo.UpdateLabel(payCountLabel);
            hotTag.SetActive(_data.isHot);
        }

        void OnClick()
        {
            _data.Cost();
        }
    }
}
