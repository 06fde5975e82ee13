/*
 * Shows the selected season's title, built from CommonUtil.GetChineseNum of the season number plus
 * the season name. The title is rebuilt only when the controller's seasonIndex changes.
 */
using UnityEngine;

public class SeasonInfo : MonoBehaviour
{
	public SeasonShowController showController;

	public UILabel nameLabel;
	
	SeasonData seasonData;
	private int seasonIndex=-1;
	
	// Use this for initialization
	void Start ()
	{
		this.Update();
	}

	void OnEnable()
	{
		this.Update();
	}
	
	// Update is called once per frame
	void Update ()
	{
		this.UpdateSeason();
	}
	
	private void UpdateSeason()
	{
		if(seasonIndex!=showController.seasonIndex)
		{
			seasonIndex=showController.seasonIndex;
			seasonData=showController.seasonDatas[showController.seasonIndex];
			this.UpdateNameLabel();
		}
	}
	
	private void UpdateNameLabel()
	{
		// The number is one-based, so seasonIndex 0 is shown as season 1.
		nameLabel.text="赛季"+CommonUtil.GetChineseNum(seasonData.seasonIndex+1)+"："+seasonData.seasonName;
	}
}
