/*
 * Fills the left panel of the selected competition's detail view with its name, time left, the
 * player's rank, the access rule and two stacks of reward rows. OnEnable first splits the awards
 * into completion rewards (ranking 0) and rank rewards. It uses those counts to stack the bottom,
 * center and top sections upward from the panel's bottom edge, then, only when the network is up,
 * creates one row per award. Row positions come from two counters that OnDisable resets while
 * destroying the rows, so each enable rebuilds the lists from scratch. Update refreshes the
 * containers' anchors every frame.
 */
using UnityEngine;
using UI;
using System;

public class CompetitionDetailLeftPartController : MonoBehaviour 
{
	
	public UILabel competitionName;
	public UILabel leftTime;
	
	public GameObject top;
	public GameObject center;
	public GameObject bottom;
	
	public GameObject competitionReward;
	public GameObject rankReward;
	public UILabel accessPermission;
	public UILabel myRank;
	
	/// <summary>
	/// Award counts from SetTwoRewardCount; each sizes a section as one 50-pixel header slot plus
	/// 50 pixels per row, with 5-pixel gaps.
	/// </summary>
	private int competitionRewardCount;
	private int rankRewardCount;
	
	/// <summary>
	/// Index of the next row in each container; each row sits 55 pixels above the previous one, and
	/// OnDisable resets both to 0.
	/// </summary>
	private int competitionItemPos;
	private int rankItemPos;
	
	/// <summary>
	/// Counts awards with ranking 0 as completion rewards and any other ranking as rank rewards, so
	/// the two counts always add up to the award array's length.
	/// </summary>
	private void SetTwoRewardCount()
	{
		int totalRewardCount=GameData.selectedComp.award.Length;
		int completionCount=0;
		int rankCount=0;
		for(int i=0;i<totalRewardCount;i++)
		{
			if(GameData.selectedComp.award[i].ranking==0)
			{
				completionCount++;
			}
			else
			{
				rankCount++;
			}
		}
		competitionRewardCount=completionCount;
		rankRewardCount=rankCount;
	}
	
	void Update()
	{
	
		// Only the UIWidget components on the containers themselves are refreshed here, not the
		// rows inside them.
		foreach(UIWidget widget in  competitionReward.GetComponents<UIWidget>())
		{
			widget.UpdateAnchors();
		}
		foreach(UIWidget widget in rankReward.GetComponents<UIWidget>())
		{
			widget.UpdateAnchors();
		}
		
	}
	
	void OnEnable()
	{
		if(GameData.selectedComp == null)
			return;
		
		SetTwoRewardCount();
		
		competitionName.text = "   "+GameData.selectedComp.actName;
		
		leftTime.text = getLeftTime();
		
		// Anchor offsets are pixels up from the anchor target's bottom; with 2 rank rewards the
		// bottom section spans 0 to 50*3+5*2 = 160.
		bottom.GetComponent<UIWidget>().topAnchor.Set(0,50*(rankRewardCount+1)+5*rankRewardCount);
		bottom.GetComponent<UIWidget>().bottomAnchor.Set(0,0);
		
		
		// The center section starts 5 pixels above the bottom one; continuing the example with 1
		// completion reward, it spans 165 to 165+50*2+5 = 270.
		center.GetComponent<UIWidget>().topAnchor.Set(0,50*(rankRewardCount+1)+5*rankRewardCount+5+50*(competitionRewardCount+1)+5*competitionRewardCount);
		center.GetComponent<UIWidget>().bottomAnchor.Set(0,50*(rankRewardCount+1)+5*rankRewardCount+5);
		
		
		// The top section is a fixed 100 pixels, starting 5 above the center one; in the example
		// it spans 275 to 375.
		top.GetComponent<UIWidget>().topAnchor.Set(0,50*(rankRewardCount+1)+5*rankRewardCount+5+50*(competitionRewardCount+1)+5*competitionRewardCount+100+5);
		top.GetComponent<UIWidget>().bottomAnchor.Set(0,50*(rankRewardCount+1)+5*rankRewardCount+5+50*(competitionRewardCount+1)+5*competitionRewardCount+5);

		
		
		// Offline, the layout is still set, but no rows, rank or access text are filled in.
		if(!Interface.isNetworkConnected())
		{
			DialogRootController.instance.ShowDialog(DialogType.NoConnection);
		}
		else
		{
			// A playerRanking of 0 means the player has no rank yet.
			if(GameData.selectedComp.playerRanking==0)
			{
				myRank.text="未排名";
			}
			else
			{
				myRank.text=GameData.selectedComp.playerRanking.ToString();
			}
			
			for(int i=0;i<GameData.selectedComp.award.Length;i++)
			{
				GameObject temp;
				CompetitionReward cr=GameData.selectedComp.award[i];
				//如果是连赢或者普通奖励
				if(cr.ranking==0)
				{
					// Completion rows start dim (alpha 0x32, about 0.2) and are brightened to
					// alpha 0xcc (0.8) when their condition is met.
					temp=NGUITools.AddChild(competitionReward,Resources.Load("RewardItemPrefab") as GameObject);
					RewardItemPrefab prefab=temp.GetComponent<RewardItemPrefab>();
					
					temp.GetComponent<UIWidget>().SetAnchor(competitionReward,0,0,0,0);
					// Row n spans 55n to 55n+50 above the container's bottom; for example, the
					// third row (n=2) spans 110 to 160.
					temp.GetComponent<UIWidget>().bottomAnchor.Set(0,55*competitionItemPos);
					temp.GetComponent<UIWidget>().topAnchor.Set(0,55*competitionItemPos+50);
					competitionItemPos++;
					
					for(int k=0;k<=1;k++)
					{
						temp.GetComponent<RewardItemPrefab>().background[k].color=new Color(0x55/255.0f,0x8c/255.0f,0xeb/255.0f,0x32/255.0f);
					}
					
					// Condition 0 is met by having any rank, 1 by isFirst being positive, and 2 by
					// a nonzero record time no greater than timebefore; other values leave the row
					// dim.
					switch(cr.condition)
					{
						case 0:
							if(GameData.selectedComp.playerRanking>0)
							{
								for(int k=0;k<=1;k++)
								{
									temp.GetComponent<RewardItemPrefab>().background[k].color=new Color(0x55/255.0f,0x8c/255.0f,0xeb/255.0f,0xcc/255.0f);
								}
							}
						break;
						
						case 1:
							if(GameData.selectedComp.isFirst>0)
							{
								for(int k=0;k<=1;k++)
								{
									temp.GetComponent<RewardItemPrefab>().background[k].color=new Color(0x55/255.0f,0x8c/255.0f,0xeb/255.0f,0xcc/255.0f);
								}
							}
						break;
						
						case 2:
							// float.Parse throws if timebefore is not a number, and then the
							// remaining rows are not built.
							if(GameData.selectedComp.recordTime<=float.Parse(cr.timebefore)&&GameData.selectedComp.recordTime!=0)
							{
								for(int k=0;k<=1;k++)
								{
									temp.GetComponent<RewardItemPrefab>().background[k].color=new Color(0x55/255.0f,0x8c/255.0f,0xeb/255.0f,0xcc/255.0f);
								}
							}
						break;
						
						default:
						break;
					}
					
					prefab.rewardIcon.spriteName = CommonUtil.getRewardSpriteName(cr.awardtype, cr.awardcount);
					prefab.basicRequirement.text = getBasicRequriement(cr.condition);
					prefab.basicRequirementText.text = getBasicRequriementText(cr.condition, cr.timebefore);
					prefab.reward.text = CommonUtil.getRewardByType(cr.awardtype, cr.awardcount);
					prefab.detailRequirement.text = getDetailRequirementForCompetitionReward(cr.condition);
					
				}
				else
				{
					temp=NGUITools.AddChild(rankReward,Resources.Load("RewardItemPrefab") as GameObject);
					RewardItemPrefab prefab=temp.GetComponent<RewardItemPrefab>();
					
					temp.GetComponent<UIWidget>().SetAnchor(rankReward,0,0,0,50);
					temp.GetComponent<UIWidget>().bottomAnchor.Set(0,55*rankItemPos);
					temp.GetComponent<UIWidget>().topAnchor.Set(0,55*rankItemPos+50);
					rankItemPos++;
					
					// Rank rows are bright when the player's rank is within the reward's ranking,
					// such as rank 3 for a top-5 reward; rank 0 never qualifies.
					if(GameData.selectedComp.playerRanking<=cr.ranking&&GameData.selectedComp.playerRanking!=0)
					{
						for(int k=0;k<=1;k++)
						{
							temp.GetComponent<RewardItemPrefab>().background[k].color=new Color(0x55/255.0f,0x8c/255.0f,0xeb/255.0f,0xcc/255.0f);
						}
					}
					else
					{
						for(int k=0;k<=1;k++)
						{
							temp.GetComponent<RewardItemPrefab>().background[k].color=new Color(0x55/255.0f,0x8c/255.0f,0xeb/255.0f,0x32/255.0f);
						}
					}
					
					prefab.rewardIcon.spriteName = CommonUtil.getRewardSpriteName(cr.awardtype, cr.awardcount);
					prefab.basicRequirement.text ="前";
					prefab.basicRequirementText.text = cr.ranking.ToString();
					prefab.reward.text = CommonUtil.getRewardByType(cr.awardtype, cr.awardcount);
					prefab.detailRequirement.text = getDetailRequirementForRankReward(cr.ranking);
				}
			}
			
			accessPermission.text = CommonUtil.getAccessPermissionBypermissionCode(GameData.selectedComp.limits);
			
			// Anchors are refreshed right after the rows are added instead of waiting for the next
			// Update.
			foreach(UIWidget widget in  competitionReward.GetComponents<UIWidget>())
			{
				widget.UpdateAnchors();
			}
			foreach(UIWidget widget in rankReward.GetComponents<UIWidget>())
			{
				widget.UpdateAnchors();
			}
			
			// When ShowCompetitionListButton reports isEnter, its rank view is shown once the rows
			// exist.
			if(ShowCompetitionListButton.instance.isEnter)
				ShowCompetitionListButton.instance.ShowRank();
			
		}
		
	}
	
	/// <summary>
	/// Destroy takes effect at the end of the frame, so the rows go together and the next OnEnable
	/// starts with empty containers and counters at 0.
	/// </summary>
	void OnDisable()
	{
		competitionItemPos=0;
		rankItemPos=0;
		foreach(Transform t in competitionReward.transform)
		{
			Destroy(t.gameObject);
		}
		
		foreach(Transform t in rankReward.transform)
		{
			Destroy(t.gameObject);
		}
	}
	

	private int getRewardRankCount(int nowCompetitionPos)
	{
		return 0;
	}
	
	/// <summary>
	/// Time left is the span from the local clock to EndTime, formatted by
	/// UIInfo.GetFullFormatTime.
	/// </summary>
	private string getLeftTime()
	{
		return "比赛剩余 "+UIInfo.GetFullFormatTime(GameData.selectedComp.EndTime-DateTime.Now);
	}
	
	/// <summary>
	/// Pairs with getBasicRequriementText, and unknown conditions fall back to the condition 0
	/// text.
	/// </summary>
	private string getBasicRequriement(int condition)
	{
		string requirement;
		switch(condition)
		{
			case 0:requirement="完成";break;
			case 1:requirement="夺得";break;
			case 2:requirement="时间";break;
			default:requirement="完成";break;
		}
		return requirement;
	}
	
	private string getBasicRequriementText(int condition, string timebefore)
	{
		string requirementText;
		switch(condition)
		{
			case 0:requirementText="比赛";break;
			case 1:requirementText="第一";break;
			case 2:requirementText=CommonUtil.GetFormatTime(float.Parse(timebefore));break;
			default:requirementText="比赛";break;
		}
		return requirementText;
	}
	
	private string getDetailRequirementForCompetitionReward(int condition)
	{
		string requirement;
		switch(condition)
		{
			case 0:requirement="完成比赛赢得奖励";break;
			case 1: requirement="以第一名的成绩完成比赛";break;
			case 2:requirement="在规定时间内完成比赛";break;
			default:requirement="完成比赛赢得奖励";break;
		}
		return requirement;
	}
	
	private string getDetailRequirementForRankReward(int ranking)
	{
		return "以前 "+ranking+" 名的成绩获得资格！";
	}
	
}
