/*
 * Shows the selected motor's grade icon and name in the top bar. Each frame it compares the cached
 * MotorData reference with MotorShowController's selection. Only when the selection has changed
 * does it refresh the icon and name and spawn the change effect at the icon's position, so the
 * effect also plays once on start.
 */
using UnityEngine;

namespace UI {
    public class TopMotorInfoController : MonoBehaviour {
        public UISprite iconSprite;

        public UILabel nameLabel;

        public GameObject changeEffect;

        private MotorData motorData;

        void Start() {
            UpdateLogic();
        }

        void Update() {
            UpdateLogic();
        }

        private void UpdateLogic() {
            if (motorData != MotorShowController.instance.SelectedMotor()) {
                motorData = MotorShowController.instance.SelectedMotor();
                ShowIcon(motorData.motorGrade);
                ShowName(motorData.motorName);
                ShowEffect();
            }
        }

        private void ShowIcon(int grade) {
            UIInfo.SetMotorGradeIcon(iconSprite, grade);
        }

        private void ShowName(string name) {
            nameLabel.text = name;
        }

        private void ShowEffect() {
            // The effect copy is rotated -90 degrees around the Z axis.
            Instantiate(changeEffect, iconSprite.gameObject.transform.position, Quaternion.Euler(0f, 0f, -90f));
        }
    }

}
