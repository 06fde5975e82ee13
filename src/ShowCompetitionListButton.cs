using UnityEngine;

/// <summary>
/// Opens the ranking list of GameData.selectedComp. Clicked away from the details, it opens the
/// details first and they open the list once shown, so that going back leads to the details.
/// </summary>
public class ShowCompetitionListButton : MonoBehaviour
{
	public static ShowCompetitionListButton instance;
	public bool isEnter;

	void Awake()
	{
		instance = this;
	}

	void OnClick()
	{
		if (MenuRootController.instance.currentType() == MenuType.COMPETITIONDETAILS)
		{
			ShowRank();
			return;
		}
		isEnter = true;
		CompetitionButton.instance.OnClick();
	}

	public void ShowRank()
	{
		isEnter = false;
		MenuRootController.instance.ShowMenu(MenuType.COMPETITIONLIST);
	}
}
