using UnityEngine;

namespace UI
{
    /// <summary>
    /// One bundle of the store's bundle list; a click offers it like a show point does.
    /// </summary>
    public class DynamicSpreeShow : MonoBehaviour
    {
        public UILabel labSpreeName;
        public UISprite sprIcon;
        public UILabel labCost;
        public UISprite sprCostIcon;
        public GameObject goHot;

        DynamicSpreeData _data;

        public DynamicSpreeData Data
        {
            set
            {
                _data = value;
                labSpreeName.text = _data.spreeName;
                sprIcon.spriteName = _data.iconName;
                _data.costInfo.UpdateLabel(labCost);
                _data.costInfo.UpdateIcon(sprCostIcon);
                goHot.SetActive(_data.isHot);
            }
        }

        void OnClick()
        {
            DynamicSpreeController.instance.ShowSpree(_data.spreeId, 1);
        }
    }
}
