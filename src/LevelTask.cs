/*
 * Serializable level task: its type, required count and finished flag.
 */
using UnityEngine;

[System.Serializable]
public class LevelTask {
	
	public bool isFinished;
	
	public TaskType type;
	public int exeCount;
}
