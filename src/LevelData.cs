/*
 * Holds one level's inspector settings plus per-race counters, which NonSerialized keeps out of
 * Unity serialization. Update copies progress for this season and level index from
 * GameData.seasonDatas. It also asks Interface to unlock the level once the total star count
 * reaches lockNeedStarNum. GetPlayerCount picks a racer count by device tier, and GetRank maps a
 * finish time to a rank.
 */
using UnityEngine;
using System;

public class LevelData : MonoBehaviour {

    public int seasonIndex;
	public int levelIndex;
	public string levelScene;
	public string levelName;
    public string levelMap;
	public LevelType levelType;

	public int lapCount;
	public int[] playerCount;
	[NonSerialized]
	public int DamageCount;
	[NonSerialized]
	public int SpiralCount;
	[NonSerialized]
	public int RollerCount;
	[NonSerialized]
	public int KnockedCount;
	[NonSerialized]
	public int GetCoinCount;

	[NonSerialized]
	public int CurrentSpeed;
	[NonSerialized]
    public float CurrentTime;
	[NonSerialized]
	public int CurrentRank;
	[NonSerialized]
    public int CurrentLap;
	[NonSerialized]
	public int CurrentPlayerCount;
	
	[NonSerialized]
	public float CurrentCountDownTime;
	[NonSerialized]
	public float CurrentNitrogenCount;
	
	[NonSerialized]
    public int CountDownTime = 4;
    public float limitTime;
	public float[] positionTimes;

	/// <summary>
	/// When false, Update leaves these fields untouched instead of copying GameData values.
	/// </summary>
	public bool isNeedUpdate = true;
	public float recordTime;
	public bool isReverse;
    public int spawnIndex;
	[NonSerialized]
    public float OverTime;
	[NonSerialized]
    public int OverRank;
    public int playerRank;
	public int starCount;

	public bool isLock;
	public int lockNeedStarNum;

	public int startValue;
	public CostInfo unLockCost;

	public bool isNew;
	public LevelTask[] tasks;
	public LevelAIInfo[] aiInfos;

	[NonSerialized]
	public bool isPrewarm;
	[NonSerialized]
	public bool isResetGame;
	
	[NonSerialized]
	public bool isWrongWay;
	[NonSerialized]
	public bool isFail;

	// Use this for initialization
	void Start()
	{
		Update();
	}

	void OnEnable()
	{
		Update();
	}

	/// <summary>
	/// Public so SeasonShowController.UpdateLevelInfo can refresh levels on demand; Start and
	/// OnEnable call it so the fields are current before the first frame.
	/// </summary>
	public void Update()
	{
		if(!isNeedUpdate)
			return;

		this.playerRank=GameData.seasonDatas[this.seasonIndex].levelDatas[this.levelIndex].playerRank;
		this.recordTime=GameData.seasonDatas[this.seasonIndex].levelDatas[this.levelIndex].recordTime;

		if(GameData.seasonDatas[this.seasonIndex].levelDatas[this.levelIndex].isLock && GameData.allStarCount>=this.lockNeedStarNum)
		{			
			// Reloads the stored diamond count, defaulting to 20 when none is saved, and passes it
			// to the unlock request.
			GameData.diamondCount=CommonUtil.GetDataInt("DiamondCount",20);
			Interface.UnlockCheckpoint(this.seasonIndex,this.levelIndex,GameData.diamondCount,null);
		}
		this.isLock=GameData.seasonDatas[this.seasonIndex].levelDatas[this.levelIndex].isLock;
		this.isNew=GameData.seasonDatas[this.seasonIndex].levelDatas[this.levelIndex].isNew;
        this.starCount=GameData.seasonDatas[this.seasonIndex].levelDatas[this.levelIndex].starCount;

		// GameData's task list is indexed by this level's task count, so it needs at least as many
		// entries.
		for(int i=0; i<tasks.Length; i++)
		{
			this.tasks[i].isFinished=GameData.seasonDatas[this.seasonIndex].levelDatas[this.levelIndex].tasks[i].isFinished;
		}
	}

	public int GetPlayerCount()
	{
		// playerCount is read as high, mid and low tier in that order; any other tier keeps the
		// first entry.
		int pc=playerCount[0];
		switch(EquipmentRate.GetEPR())
		{
		case EquipmentRate.EPR.Hight:
			pc=playerCount[0];
			break;
		case EquipmentRate.EPR.Mid:
			pc=playerCount[1];
			break;
		case EquipmentRate.EPR.Low:
			pc=playerCount[2];
			break;
		default:
			break;
		}
		return pc;
	}

    public int GetRank(float overTime)
    {
        // Only Fence levels derive the rank from time; other types return the last OverRank. With
        // positionTimes 60, 70, 80, a time of 65 gives rank 2 and 90 gives 4.
        if (levelType == LevelType.Fence)
        {
            if (overTime <= positionTimes[0])
            {
                OverRank = 1;
            }
            else if (overTime <= positionTimes[1])
            {
                OverRank = 2;
            }
            else if (overTime <= positionTimes[2])
            {
                OverRank = 3;
            }
            else
            {
                OverRank = 4;
            }
        }
        return OverRank;
    }
}
