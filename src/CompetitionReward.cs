using UnityEngine;

/// <summary>
/// One reward of a competition. ranking 0 is a completion reward met by its condition (0 finish,
/// 1 first place, 2 a time at or under timebefore); any other ranking is met by placing in the top
/// ranking. awardtype and awardcount use CommonUtil's reward numbering.
/// </summary>
public class CompetitionReward {
	
	public int ranking;
	public int condition;
	public string timebefore;
	public int awardtype;
	public int awardcount;
}
