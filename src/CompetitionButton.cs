using UI;
using UnityEngine;

/// <summary>
/// Opens the details of the running competition at index in the server's list (the first one's button is the
/// instance that other entries use).
/// </summary>
public class CompetitionButton : MonoBehaviour
{
	public static CompetitionButton instance;

	public int index;

	void Awake()
	{
		if (index == 0)
		{
			instance = this;
		}
	}

	/// <summary>
	/// Back on the main menu the competition is left: the garage gets its full motor list back.
	/// </summary>
	void OnEnable()
	{
		MotorShowController.instance.ShowAllMotors();
		MotorIndexPoints.instance.updateSelectedPoints();
	}

	public void OnClick()
	{
		if (!Interface.isNetworkConnected())
		{
			DialogRootController.instance.ShowDialog(DialogType.NoConnection);
			return;
		}
		Interface.GetCompetitionInfo(true, (ondone) =>
		{
			// Without a competition running at this place the mode is shown as not open.
			if (CompetitionController.instance.competitions.Length <= index)
			{
				FunctionSwitchController.instance.IsSelectedCompetitionMode = true;
				DialogRootController.instance.ShowDialog(DialogType.FunctionTip);
				return;
			}
			GameData.selectedComp = CompetitionController.instance.competitions[index];
			MenuRootController.instance.ShowMenu(MenuType.COMPETITIONDETAILS);
		});
	}
}
