/*
 * Each frame, copies one season's lock state and star total from GameData. Once the total star
 * count reaches lockNeedStarNum, it requests an unlock through Interface. This is skipped while
 * GameData.isPlayAnimation is set.
 */
using UnityEngine;

public class SeasonData : MonoBehaviour {
	
	public string seasonName;
	public int seasonIndex;
	
	public bool isLock;
	public CostInfo unlockCost;
	public int lockNeedStarNum;
	public int starCount;
	
	public LevelData[] levelDatas;
	
	public SeasonShowController seasonController;
	public UnLockSeasonButton lockButton;

	// Use this for initialization
	void Start()
	{
		Update();
	}

	void OnEnable()
	{
		Update();
	}
	
	void Update()
	{
		if(GameData.isPlayAnimation)
		{
			return;
		}
		
		if(GameData.seasonDatas[this.seasonIndex].isLock&& GameData.allStarCount>=this.lockNeedStarNum)
		{
			GameData.diamondCount=CommonUtil.GetDataInt("DiamondCount",20);
			Interface.UnlockSeason(this.seasonIndex,GameData.diamondCount,delegate(bool ondone) {
			});
		}
		
		this.isLock=GameData.seasonDatas[seasonIndex].isLock;
		this.starCount=GameData.seasonDatas[seasonIndex].starCount;

	}
	
	/// <summary>
	/// SeasonShowController calls this after scrolling to this season at the end of an unlock.
	/// </summary>
	public void StartAnimation()
	{
		this.lockButton.StartAnimation();
	}
}
