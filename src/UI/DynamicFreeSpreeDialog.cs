/*
 * Shows the gift that DynamicSpreeController currently has selected and hands any purchase request
 * back to that controller. The icon and count come from the gift's first reward item.
 */
using UnityEngine;

namespace UI
{
    public class DynamicFreeSpreeDialog : MonoBehaviour
    {
        public UILabel labSpreeName;
        public UISprite sprIcon;
        public UILabel labCount;

        DynamicSpreeData _data;

        void OnEnable()
        {
            _data = DynamicSpreeController.instance.GetSeletedData();
            // With nothing selected the dialog closes at once and _data stays null, which makes
            // TryToBuySpree do nothing.
            if (_data == null)
            {
                DialogRootController.instance.CloseDialog();
                return;
            }
            // Only contents[0] is displayed, and a gift with no contents throws here.
            sprIcon.spriteName = CommonUtil.getRewardSpriteName(_data.contents[0].itemId, _data.contents[0].count);
            labCount.fontSize = 35;
            labCount.text = "x" + _data.contents[0].count;
            labSpreeName.text = _data.spreeName;
        }

        public void TryToBuySpree()
        {
            if (_data == null)
            {
                return;
            }
            Debug.Log("free spree: "+_data.ToString());
            DynamicSpreeController.instance.TryBuySpree(_data);
        }

        public void CloseSelf()
        {
            DialogRootController.instance.CloseDialog();
            // On closing the first gift, the second gift at the current point is offered.
            if (DynamicSpreeController.instance.CurrentSpIndex == 0)
                DynamicSpreeController.instance.ShowSpreeByPointIndex(DynamicSpreeController.instance.GetCurrentShowPointIndex(), 1);
        }
    }
}
