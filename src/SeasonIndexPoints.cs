/*
 * Lights the page dot that matches the controller's seasonIndex, redrawing only when that index
 * changes; the -1 start forces the first draw.
 */
using UnityEngine;

public class SeasonIndexPoints : MonoBehaviour
{
	public SeasonShowController showController;
	
	public GameObject[] selectedPoints;
	
	private int seasonIndex=-1;
	
	// Use this for initialization
	void Start ()
	{
		Update();
	}

	void OnEnable()
	{
		Update();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(this.seasonIndex!=showController.seasonIndex)
		{
			seasonIndex=showController.seasonIndex;
			ShowSelected();
		}
	}
	
	public void ShowSelected()
	{
		// An index outside the array turns every dot off.
		for(int i=0; i<selectedPoints.Length; i++)
		{
			if(i==seasonIndex)
			{
				selectedPoints[i].SetActive(true);
			}
			else
			{
				selectedPoints[i].SetActive(false);
			}
		}
	}
}
