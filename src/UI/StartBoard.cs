using UnityEngine;

namespace UI
{
	/// <summary>
	/// Garage board of the start menu. A locked motor shows the buy and hire buttons (lockBoard),
	/// an owned one the part upgrades (updateBoard).
	/// </summary>
	public class StartBoard : MonoBehaviour
	{
		public static StartBoard instance;

		public GameObject lockBoard;

		public GameObject updateBoard;

		public AllUpdateMotorButton allUpdateButton;

		private MotorData motorData;

		void Awake()
		{
			instance = this;
		}

		void OnEnable()
		{
			UpdateGarageBoard();
		}

		// Follows the swipe to another motor.
		void Update()
		{
			if (motorData != MotorShowController.instance.SelectedMotor())
			{
				UpdateGarageBoard();
			}
		}

		public void UpdateGarageBoard()
		{
			motorData = MotorShowController.instance.SelectedMotor();
			// Turned off first so that the hire button's OnEnable shows the new motor's price.
			lockBoard.SetActive(false);
			lockBoard.SetActive(motorData.isLock);
			updateBoard.SetActive(!motorData.isLock);
			UpdateMotorUpdateBoard();
		}

		public void UpdateMotorUpdateBoard()
		{
			allUpdateButton.UpdateInfo();
		}
	}
}
