/*
 * Redraws one level's card from its LevelData every frame. The card shows a cup for the best rank,
 * the new tag, the locked or unlocked bottom with the star requirement, the type label and the
 * star icons with a map sprite. Most steps check the current state before calling SetActive. The
 * cached levelType and lockNeedStarNum skip label rewrites when nothing changed.
 */
using UnityEngine;

public class LevelShowController : MonoBehaviour
{
	public LevelData levelData;
	
	public UILabel nameLabel;
	public GameObject[] cups;
	public GameObject newTag;
	public GameObject unLockBottom;
	public UILabel typeLabel;
	public UISprite[] starIcons;
	
	public GameObject lockBottom;
	public UILabel lockLabel;
	public GameObject lockTag; 
	/// <summary>
	/// Starting as CompetitionFence makes the first UpdateType write the label for any other type;
	/// a CompetitionFence level keeps the label's existing text.
	/// </summary>
	LevelType levelType=LevelType.CompetitionFence;
	
	public UISprite mapSprite;
	public UISprite Line;
	/// <summary>
	/// Starts at -1 so the lock label is written on the first locked frame.
	/// </summary>
	int lockNeedStarNum=-1;
	
	// Use this for initialization
	void Start()
	{
		this.InitShow();
		this.Update();
	}
	
	// Update is called once per frame
	void Update ()
	{
		this.UpdateCups();
		this.UpdateNew();
		this.UpdateLock();
		this.UpdateType();
		this.UpdateStars();
	}
	
	private void InitShow()
	{
		string levelName="";
		switch(levelData.levelType)
		{
		case LevelType.Classic:
			levelName="经典赛";
			break;
		case LevelType.Fence:
			levelName="障碍赛";
			break;
		case LevelType.Knockout:
			levelName="生存赛";
			break;
		}
		// Level types other than Classic, Fence and Knockout add no suffix to the name.
		nameLabel.text=levelData.levelName+levelName;
	}
	
	private void UpdateCups()
	{
		for(int i=0; i<cups.Length; i++)
		{
			// playerRank 1 lights cups[0]; a rank of 0 or beyond the cup count lights none.
			if(i==levelData.playerRank-1)
			{
				if(cups[i].activeInHierarchy==false)
				{
					cups[i].SetActive(true);
				}
			}
			else
			{
				if(cups[i].activeInHierarchy==true)
				{
					cups[i].SetActive(false);
				}
			}
		}
	}
	
	private void UpdateNew()
	{
		if(!levelData.isLock && levelData.isNew)
		{
			if(newTag.activeInHierarchy==false)
			{
				newTag.SetActive(true);
			}
		}
		else
		{
			if(newTag.activeInHierarchy==true)
			{
				newTag.SetActive(false);
			}
		}
	}
	
	private void UpdateLock()
	{
		if(levelData.isLock)
		{
			if(unLockBottom.activeInHierarchy)
			{
				unLockBottom.SetActive(false);
			}
			if(lockBottom.activeInHierarchy==false)
			{
				lockBottom.SetActive(true);
			}
			if(lockNeedStarNum!=levelData.lockNeedStarNum)
			{
				lockNeedStarNum=levelData.lockNeedStarNum;
				lockLabel.text="需要[FFF000]"+levelData.lockNeedStarNum+"[-]颗星以解锁";
			}
			if(lockTag.activeInHierarchy==false)
			{
				lockTag.SetActive(true);
			}
			
			if(this.Line!=null && this.Line.gameObject.activeInHierarchy)
			{
				this.Line.gameObject.SetActive(false);
			}
		}
		else
		{
			if(unLockBottom.activeInHierarchy==false)
			{
				unLockBottom.SetActive(true);
			}
			
			if(lockBottom.activeInHierarchy)
			{
				lockBottom.SetActive(false);
			}
			
			if(lockTag.activeInHierarchy)
			{
				lockTag.SetActive(false);
			}
			
			if(this.Line!=null && this.Line.gameObject.activeInHierarchy==false)
			{
				this.Line.gameObject.SetActive(true);
			}
		}
	}
	
	private void UpdateType()
	{
		if(levelType==levelData.levelType)
		{
			return;
		}
		levelType=levelData.levelType;
		typeLabel.text=UI.UIInfo.GetLevelTypeName(this.levelType);
		
	}
	
	private void UpdateStars()
	{
		for(int i=0; i<starIcons.Length; i++)
		{
			int index=0;
			// Star i is white when i is below starCount. With starCount 3, stars 0, 1 and 2 are
			// white and the rest black.
			if(i<levelData.starCount)
			{
				index=this.ChangeStarIndex(i);
				starIcons[index].color=Color.white;
			}
			else
			{
				index=this.ChangeStarIndex(i);
				starIcons[index].color=Color.black;
			}
		}
		// A starCount outside 0 to 5 keeps the previous map sprite.
		if(levelData.starCount==0)
		{
			mapSprite.spriteName="Unlock";
		}
		else if(levelData.starCount<=3)
		{
			mapSprite.spriteName="Cup1";
		}
		else if(levelData.starCount==4)
		{
			mapSprite.spriteName="Cup2";
		}
		else if(levelData.starCount==5)
		{
			mapSprite.spriteName="Cup3";
		}
	}
	
	/// <summary>
	/// Maps star order to the icon array's layout: stars 0 to 4 go to icons 2, 3, 1, 0, 4, and any
	/// later index goes to icon 5.
	/// </summary>
	private int ChangeStarIndex(int i)
	{
		switch(i)
		{
		case 0:
			return 2;
		case 1:
			return 3;
		case 2:
			return 1;
		case 3:
			return 0;
		case 4:
			return 4;
		default:
			return 5;
		}
	}
}
