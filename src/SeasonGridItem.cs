/*
 * Sizes one page of the season scroller to its parent widget and shows the lock overlay while the
 * season is locked.
 */
using UnityEngine;

public class SeasonGridItem : MonoBehaviour
{
	public SeasonData seasonData;
	public UIWidget fatherWidget;

	public BoxCollider itemCollider;
	
	public int index;
	
	public UISprite lockBG;
	
	public GameObject levels;
	public GameObject Background;
	public GameObject lockInfo;
	
	private float viewWidth;
	public float cellWidth;
	public float cellHeight;

	// Use this for initialization
	void Start()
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
		// Layout is redone only when the parent width changes. For example, width 1280 with
		// cellWidth 1024 gives a levels scale of 1.25, clamped to 1.1, and page index 2 is placed
		// at x 2560.
		if(this.viewWidth!=fatherWidget.width)
		{
			Background.transform.localScale=new Vector3(fatherWidget.width/cellWidth,(fatherWidget.height-120)/cellHeight,0);
			viewWidth=fatherWidget.width;
			levels.transform.localScale=new Vector3(fatherWidget.width/cellWidth,fatherWidget.width/cellWidth,0);
			if(fatherWidget.width/cellWidth>1.1f)
			{
				levels.transform.localScale=new Vector3(1.1f,1.1f,0);
			}
			this.transform.localPosition=new Vector3(index*fatherWidget.width,0,0);
			itemCollider.size=new Vector3(fatherWidget.width,fatherWidget.height,0);

			lockBG.width=fatherWidget.width;
			lockBG.height=fatherWidget.height;
		}

		
		if(seasonData.isLock)
		{
			if(!lockInfo.activeInHierarchy)
			{
				lockInfo.SetActive(true);
			}
		}
		else
		{
			if(lockInfo.activeInHierarchy)
			{
				lockInfo.SetActive(false);
			}
		}
	}
}
