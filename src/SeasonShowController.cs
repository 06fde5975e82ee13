/*
 * Controls the horizontal season scroller. seasonIndex follows the SpringPanel target, and every
 * index change is stored in GameData and persisted. The left and right arrows hide at the ends.
 * ShowSeason, ShowNextSeason and ShowPreSeason move the view by retargeting the SpringPanel.
 * hasNextLevel and ToNextLevel step through six levels per season across ten seasons. The unlock
 * animation turns off centering and scrolls to the season. When the panel finishes, it turns
 * centering back on and starts that season's animation.
 */
using UnityEngine;

public class SeasonShowController : MonoBehaviour
{
	public int seasonIndex;
	
	public SeasonData[] seasonDatas;
	
	public SpringPanel springPanel;
	public UICenterOnChild centerOnChild;

	public GameObject leftButton;
	public GameObject rightButton;
	
	Vector3 target=Vector3.zero;
	// Use this for initialization
	void Start ()
	{
		this.ShowSeason(GameData.seasonShowIndex);
		this.Update();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(target.x!=springPanel.target.x)
		{
			target=springPanel.target;
			this.UpdateSeasonIndex();	
		}
		this.UpdateLeftRightButton();
	}
	
	public SeasonData SelectedSeason()
	{
		return seasonDatas[seasonIndex];	
	}
	
	public bool hasNextLevel()
	{
		// Refreshing first lets each LevelData request any unlock its stars allow before the lock
		// flags are read.
		this.UpdateLevelInfo();

		// Levels run 0 to 5 and seasons 0 to 9. Level 5 moves on to level 0 of the next season,
		// and the last level of season 9 has no next.
		if(GameData.selectedLevel.levelIndex+1>5)
		{
			if(GameData.selectedLevel.seasonIndex+1>9)
			{
				return false;
			}
			else
			{
				return !GameData.seasonDatas[GameData.selectedLevel.seasonIndex+1].levelDatas[0].isLock;
			}
		}
		else
		{
			return !GameData.seasonDatas[GameData.selectedLevel.seasonIndex].levelDatas[GameData.selectedLevel.levelIndex+1].isLock;
		}
	}
	
	public void UpdateLevelInfo()
	{
        for (int i = 0; i < seasonDatas.Length;i++ )
        {
            for (int j = 0; j < seasonDatas[i].levelDatas.Length;j++ )
            {
                seasonDatas[i].levelDatas[j].Update();
            }
        }
	}
	
	public void ToNextLevel()
	{
		if(GameData.isPlayAnimation)
		{
			return;
		}
		
		// At the last level of season 9 the selection stays and only the view is re-shown.
		if(GameData.selectedLevel.levelIndex>=5)
		{
			if(GameData.selectedLevel.seasonIndex<9)
			GameData.selectedLevel=seasonDatas[GameData.selectedLevel.seasonIndex+1].levelDatas[0];
		}
		else
		{
			GameData.selectedLevel=seasonDatas[GameData.selectedLevel.seasonIndex].levelDatas[GameData.selectedLevel.levelIndex+1];
		}
		
		this.ShowSeason(GameData.selectedLevel.seasonIndex);
	}
	
	public bool isSelectedSeasonLock()
	{
		return seasonDatas[seasonIndex].isLock;
	}
	
	private void UpdateSeasonIndex()
	{
		for(int i=0; i<seasonDatas.Length; i++)
		{
			// A season matches when target.x lies within half a page of minus its x, using
			// seasonDatas[1]'s x as the page width. With pages 1280 apart, a target of -2500 lies
			// between -3200 and -1920, giving index 2.
			if(target.x>					-(seasonDatas[i].transform.localPosition.x+seasonDatas[1].transform.localPosition.x/2))
				{
				if(target.x <				-(seasonDatas[i].transform.localPosition.x-seasonDatas[1].transform.localPosition.x/2))
				{
					seasonIndex=i;
					RecordSelectedSeason();
				}
			}
		}
	}
	
	public void ShowSeason(int index)
	{
		// Only the upper end is clamped: an index past the end shows the last season.
		if(index>seasonDatas.Length-1)
		{
			index=seasonDatas.Length-1;
		}
		
		seasonIndex=index;
		
		ShowToTaget();
	}
	
	public void ShowLastUnLockSeason()
	{
		for(int i=seasonDatas.Length-1; i>=0; i--)
		{
			if(!seasonDatas[i].isLock)
			{
				this.ShowSeason(i);
				break;
			}
		}
	}
	
	public void ShowNextSeason()
	{
		if(seasonIndex>=seasonDatas.Length-1)
		{
			return;
		}
		seasonIndex=seasonIndex+1;
		ShowToTaget();
	}
	
	public void ShowPreSeason()
	{
		if(seasonIndex<=0)
		{
			return;
		}
		seasonIndex=seasonIndex-1;
		ShowToTaget();
	}
	
	private void ShowToTaget()
	{
		if(springPanel.enabled)
		{
			springPanel.enabled=false;
		}
		// The page is centred by moving the panel to minus the season's x.
		target=new Vector3(-seasonDatas[seasonIndex].transform.localPosition.x,0,0);
		springPanel.target=target;
		springPanel.enabled=true;
		this.RecordSelectedSeason();
	}
	
	private void UpdateLeftRightButton()
	{
		// With a single season this branch wins, so the right arrow stays visible.
		if(seasonIndex<=0)
		{
			if(leftButton.activeInHierarchy)
			{
				leftButton.SetActive(false);		
			}
			if(!rightButton.activeInHierarchy)
			{
				rightButton.SetActive(true);
			}
		}
		else if(seasonIndex>=seasonDatas.Length-1)
		{
			if(!leftButton.activeInHierarchy)
			{
				leftButton.SetActive(true);
			}
			if(rightButton.activeInHierarchy)
			{
				rightButton.SetActive(false);
			}
		}
		else
		{
			if(!leftButton.activeInHierarchy)
			{
				leftButton.SetActive(true);
			}
			if(!rightButton.activeInHierarchy)
			{
				rightButton.SetActive(true);
			}
		}
	}
	
	private void RecordSelectedSeason()
	{
		GameData.seasonShowIndex=seasonIndex;
		SoundManager.instance.PlayScorllView();
		CommonUtil.SetDataInt("SeasonShowIndex",GameData.seasonShowIndex,true);
	}
	
	public void ShowUnLockSeasonAnimation(int index)
	{
		GameData.isPlayAnimation=true;
		centerOnChild.enabled=false;
		seasonIndex=index;
		
		if(springPanel.enabled)
		{
			springPanel.enabled=false;
		}
		
		target=new Vector3(-seasonDatas[seasonIndex].transform.localPosition.x,0,0);
		springPanel.target=target;
		
		// EndUnLockSeason removes this handler, so each animation adds and removes it once.
		springPanel.onFinished += this.EndUnLockSeason;
		
		springPanel.enabled=true;
		this.RecordSelectedSeason();
	}
	
	public void EndUnLockSeason()
	{
		centerOnChild.enabled=true;
		springPanel.onFinished -= this.EndUnLockSeason;
		seasonDatas[seasonIndex].StartAnimation();
	}
}
