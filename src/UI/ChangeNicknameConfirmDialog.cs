/*
 * Confirms a nickname change. On enable it shows the price held by NickNameOKButton. ChangeName
 * closes the dialog, charges that price and, once the cost callback runs, applies the new
 * nickname.
 */
using UnityEngine;

namespace UI {
    public class ChangeNicknameConfirmDialog : MonoBehaviour {
        public UILabel labCount;

        public UISprite sprIcon;

        void OnEnable() {
            NickNameOKButton.instance.costInfo.UpdateIcon(sprIcon);
            NickNameOKButton.instance.costInfo.UpdateLabel(labCount);
        }

        public void ChangeName() {
            DialogRootController.instance.CloseDialog();
            // The callback ignores its flag; CostInfo only invokes it with true.
            NickNameOKButton.instance.costInfo.Cost(gameObject, (isSuccess) => {
                CostSuccess();
            });
        }

        public void CostSuccess() {
            NickNameOKButton.instance.ChangeNickname();
        }
    }
}
