/*
 * Labels and background for one leaderboard row, with its width matched at Start to the object
 * tagged CompetitionListContent.
 */
using UnityEngine;

public class CompetitionListItem : MonoBehaviour 
{
	
	public UILabel pos;
	public UILabel labName;
	public UILabel motor;
	public UILabel time;
	
	public UISprite background;
	
	void Start()
	{
		
		GameObject content = GameObject.FindGameObjectWithTag("CompetitionListContent");
		this.GetComponent<UIWidget>().width=content.GetComponent<UIWidget>().width;
	}
}
