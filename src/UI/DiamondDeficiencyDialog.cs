using UnityEngine;

namespace UI
{
    /// <summary>
    /// Shown when diamonds are short: offers the smallest diamond pack that covers ShortDiamond.
    /// Once the pack is bought, the purchase waiting in DiamondBuyQueue goes on.
    /// </summary>
    public class DiamondDeficiencyDialog : MonoBehaviour
    {
        public UILabel labCost;
        public UILabel labCount;
        /// <summary>
        /// Set by the caller before the dialog opens: the diamonds missing.
        /// </summary>
        public static int ShortDiamond = 0;

        DynamicDiamondData _data;
        bool isTryTo = false;

        void OnEnable()
        {
            _data = DynamicDiamondController.instance.GetDiamondDataByNeedCount(ShortDiamond);
            _data.costInfo.UpdateLabel(labCost);
            labCount.text = _data.count.ToString();
            isTryTo = false;
        }

        public void BuyDiamond()
        {
            // isTryTo blocks a second charge from a double tap.
            if (isTryTo)
            {
                return;
            }
            DialogRootController.instance.CloseDialog();
            isTryTo = true;
            _data.costInfo.Cost(null, (bool isSuccess) =>
            {
                if (isSuccess)
                {
                    _data.CostSuccess((bool ondone) =>
                    {
                        DiamondBuyQueue.instance.ExecuteNext();
                    });
                }
            });
        }
    }
}
