using UnityEngine;

/// <summary>
/// The motors of the garage and which one is shown. Motors is the list the player can page
/// through: all motors, or in a competition only those its limits allow. A motor handed out is
/// first brought in step with GameData.motorDatas (lock, hire and part grades).
/// </summary>
public class MotorShowController : MonoBehaviour {
	public static MotorShowController instance;

	/// <summary>
	/// Every motor, in motor id order.
	/// </summary>
	public MotorData[] motorDatas;

	public GameObject updateGlow;

	/// <summary>
	/// Index into Motors of the shown motor.
	/// </summary>
	public int showIndex;

	public MotorData[] Motors { get; private set; }

	void Awake() {
		instance = this;
		Motors = motorDatas;
	}

	public MotorData SelectedMotor() {
		return LoadSaveData(Motors[showIndex]);
	}

	public MotorData GetMotorDataFromBack(int index) {
		return LoadSaveData(motorDatas[index]);
	}

	/// <summary>
	/// Indices too high are clamped to the last motor. The garage's shown motor's id (not a
	/// competition's choice) is kept as motorShowIndex and sent to the server.
	/// </summary>
	public void ShowByIndex(int index) {
		if (index > Motors.Length - 1) {
			index = Motors.Length - 1;
		}
		showIndex = index;
		if (Motors == motorDatas) {
			GameData.motorShowIndex = UserAllInfo.allInfo.motorShowIndex = Motors[showIndex].motorIndex;
			Interface.RecordChange();
		}
	}

	public void ShowNext() {
		if (showIndex < Motors.Length - 1) {
			ShowByIndex(showIndex + 1);
		}
	}

	public void ShowPre() {
		if (showIndex > 0) {
			ShowByIndex(showIndex - 1);
		}
	}

	/// <summary>
	/// Limits Motors to the motors the selected competition allows and shows the first of them.
	/// </summary>
	public void updateShowMotors() {
		int[] ids = CommonUtil.getMotorsByPermission(GameData.selectedComp.limits);
		Motors = new MotorData[ids.Length];
		for (int i = 0; i < ids.Length; i++) {
			Motors[i] = motorDatas[ids[i]];
		}
		ShowByIndex(0);
	}

	/// <summary>
	/// Gives back the full list, on the motor the garage showed before a competition narrowed it.
	/// </summary>
	public void ShowAllMotors() {
		Motors = motorDatas;
		ShowByIndex(GameData.motorShowIndex);
	}

	public bool isAllBought() {
		for (int i = 0; i < GameData.motorDatas.Length; i++) {
			if (GameData.motorDatas[i].isLock) {
				return false;
			}
		}
		return true;
	}

	public void ShowUpdateGlow() {
		Instantiate(updateGlow);
	}

	private MotorData LoadSaveData(MotorData motor) {
		MotorSaveData saveData = GameData.motorDatas[motor.motorIndex];
		motor.isLock = saveData.isLock;
		motor.isHired = saveData.isHired;
		for (int i = 0; i < motor.motorUnits.Length; i++) {
			motor.motorUnits[i].unitGrade = saveData.motorUnits[i].unitGrade;
		}
		return motor;
	}
}
