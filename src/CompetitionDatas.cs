using UnityEngine;
using System;

/// <summary>
/// One running competition as the game server sends it, with the player's standing in it.
/// </summary>
public class CompetitionDatas {
	
	public int actId;
	public string actName;
	public int actMap;
	//1为围栏赛，其他为经典赛
	public int actModel;
	//可使用的摩托车等级或编号
	public string limits;
	public DateTime EndTime;
	public CompetitionReward[] award;
	
	//0为未排名
	public int playerRanking;
	public float recordTime;
	public int isFirst;
}
