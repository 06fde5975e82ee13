/*
 * Per-level progress record: best rank, record time, stars, lock and new flags, tasks.
 */
using UnityEngine;

public class LevelSaveData {
	
	public int playerRank;
	public float recordTime;
	
	public int starCount;
	public bool isLock;
	public bool isNew;
	
	public LevelTask[] tasks;
}
