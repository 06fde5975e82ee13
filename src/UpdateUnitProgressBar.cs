/*
 * Shows one part's grade on the selected motor as a row of progress pieces. Each frame it
 * refreshes the part when the selected motor changes. When the grade differs from the cached one,
 * which starts at -1, it activates the first grade pieces and hides the rest.
 */
using UnityEngine;

public class UpdateUnitProgressBar : MonoBehaviour {

    public MotorUnitType type;

    public GameObject[] progressIns;

    private MotorData motorData;

    private MotorUnit motorUnit;

    private int grade = -1;

    void Start() {
        Update();
    }

    void Update() {
        UpdateCurrentMotor();
        if (grade != motorUnit.unitGrade) {
            grade = motorUnit.unitGrade;
            ShowGrade(grade);
        }
    }

    private void UpdateCurrentMotor() {
        if (motorData != MotorShowController.instance.SelectedMotor()) {
            motorData = MotorShowController.instance.SelectedMotor();
            for (int i = 0; i < motorData.motorUnits.Length; i++) {
                if (motorData.motorUnits[i].type == type) {
                    motorUnit = motorData.motorUnits[i];
                }
            }
        }
    }

    private void ShowGrade(int grade) {
        for (int i = 0; i < progressIns.Length; i++) {
            // E.g. grade 3 with 5 pieces shows indices 0 to 2 and hides 3 and 4, and grade 0 hides
            // all.
            if (i < grade) {
                progressIns[i].SetActive(true);
            }
            else {
                progressIns[i].SetActive(false);
            }
        }
    }
}
