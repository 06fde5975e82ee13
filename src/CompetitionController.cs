using UnityEngine;

/// <summary>
/// Holds what the game server sent about competitions: the running ones, the finished ones with
/// their rewards, the ranking of the one last asked for, and the player's contact for prizes.
/// Interface fills it.
/// </summary>
public class CompetitionController : MonoBehaviour 
{
	public static CompetitionController instance;
	
	public CompetitionDatas[] competitions;
	public FinishedCompetition[] finishedCompetitions;
	public bool hasPlayersRanking;
	public CompResult[] compResults;
	public TelAndAddress telAndAddress = new TelAndAddress();
	
	void Awake()
	{
		instance = this;
	}
	
	public class CompResult
	{
		public int ranking;
		public string nickName;
		public int motorId;
		public float recordTime;
	}
	
	public class TelAndAddress
	{
		public string nickname;
		public string phone;
		public string address;
		public string qq;
	}
}
