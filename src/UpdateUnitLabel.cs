/*
 * Shows the value of one part type on the selected motor before and after its next upgrade. Each
 * frame it finds the part on the current motor and writes the current grade's value to
 * beforeLabel. If a next grade exists, it writes that grade's value to afterLabel and shows the
 * arrow; at the last grade the after label and arrow are hidden. Nitrogen values get a percent
 * sign, and labels are rewritten only when the cached value changes.
 */
using UnityEngine;

public class UpdateUnitLabel : MonoBehaviour {

    public MotorUnitType type;

    public UILabel beforeLabel;

    /// <summary>
    /// Last values written to the labels, used to skip rewriting unchanged text.
    /// </summary>
    private float beforeValue;

    public UILabel afterLabel;

    private float afterValue;

    public GameObject arrow;

    private MotorData motorData;

    private MotorUnit motorUnit;

    void Start() {
        Update();
    }

    void Update() {
        UpdateCurrentMotor();
        // A grade within the table shows its own value; e.g. grade 2 of 5 entries shows entry 2.
        if (motorUnit.unitGrade < motorUnit.unitGradeInfos.Length) {
            if (beforeValue != motorUnit.unitGradeInfos[motorUnit.unitGrade].unitValue) {
                beforeValue = motorUnit.unitGradeInfos[motorUnit.unitGrade].unitValue;
                if (motorUnit.type == MotorUnitType.Nitrogen)
                {
                    beforeLabel.text = beforeValue + "%";
                }
                else
                {
                    beforeLabel.text = beforeValue + string.Empty;
                }
            }
        } else if (motorUnit.unitGrade >= motorUnit.unitGradeInfos.Length) {
            if (beforeValue != motorUnit.unitGradeInfos[motorUnit.unitGradeInfos.Length - 1].unitValue) {
                beforeValue = motorUnit.unitGradeInfos[motorUnit.unitGradeInfos.Length - 1].unitValue;

                if (motorUnit.type == MotorUnitType.Nitrogen)
                {
                    beforeLabel.text = beforeValue + "%";
                }
                else
                {
                    beforeLabel.text = beforeValue + string.Empty;
                }
            }
        }

        // A next grade exists only below Length - 1. With 5 entries, grade 4 hides the after label
        // and the arrow.
        if (motorUnit.unitGrade < motorUnit.unitGradeInfos.Length - 1) {
            if (!afterLabel.gameObject.activeInHierarchy) {
                afterLabel.gameObject.SetActive(true);
            }
            if (!arrow.activeInHierarchy) {
                arrow.SetActive(true);
            }
            if (afterValue != motorUnit.unitGradeInfos[motorUnit.unitGrade + 1].unitValue) {
                afterValue = motorUnit.unitGradeInfos[motorUnit.unitGrade + 1].unitValue;
                if (motorUnit.type == MotorUnitType.Nitrogen)
                {
                    afterLabel.text = afterValue + "%";
                }
                else
                {
                    afterLabel.text = afterValue + string.Empty;
                }

            }
        } else {
            if (afterLabel.gameObject.activeInHierarchy) {
                afterLabel.gameObject.SetActive(false);
            }
            if (arrow.activeInHierarchy) {
                arrow.SetActive(false);
            }
        }
    }

    private void UpdateCurrentMotor() {
        // The lookup reruns only when the selected motor reference changes, and the last part with
        // a matching type is used.
        if (motorData != MotorShowController.instance.SelectedMotor()) {
            motorData = MotorShowController.instance.SelectedMotor();
            for (int i = 0; i < motorData.motorUnits.Length; i++) {
                if (motorData.motorUnits[i].type == type) {
                    motorUnit = motorData.motorUnits[i];
                }
            }
        }
    }
}
