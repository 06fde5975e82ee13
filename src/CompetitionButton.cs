using UI;
using UnityEngine;

/// <summary>
/// Opens the details of the current competition.
/// </summary>
public class CompetitionButton : MonoBehaviour
{
	public static CompetitionButton instance;

	void Awake()
	{
		instance = this;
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
			// With no competition running the mode is shown as not open.
			if (CompetitionController.instance.competitions.Length == 0)
			{
				FunctionSwitchController.instance.IsSelectedCompetitionMode = true;
				DialogRootController.instance.ShowDialog(DialogType.FunctionTip);
				return;
			}
			GameData.selectedComp = CompetitionController.instance.competitions[0];
			MenuRootController.instance.ShowMenu(MenuType.COMPETITIONDETAILS);
		});
	}
}
