/*
 * Saved season record: lock flag, star total and its levels.
 */
using UnityEngine;

public class SeasonSaveData {
	
	public bool isLock;
	public int starCount;
	public LevelSaveData[] levelDatas;
}
