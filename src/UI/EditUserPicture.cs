/*
 * One selectable avatar. It shows sprite Icon_Head_ followed by iconId and shows its selection
 * mark each frame when the user's icon ID matches. On click it sets the user's icon ID to its own,
 * which moves the mark to this item.
 */
using UnityEngine;

namespace UI {
    public class EditUserPicture : MonoBehaviour {
        public GameObject goSelectedTag;

        public UISprite sprIcon;

        public int iconId;

        void Start() {
            sprIcon.spriteName = "Icon_Head_" + iconId;
        }

        void OnEnable() {
            UpdateInfo();
        }

        void Update() {
            UpdateInfo();
        }

        private void UpdateInfo() {
            goSelectedTag.SetActive(UserAllInfo.allInfo.iconID == iconId);
        }

        void OnClick() {
            UserAllInfo.allInfo.iconID = iconId;
        }

    }
}
