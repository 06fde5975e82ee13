/*
 * Lists the selected competition's prizes as text. Awards with ranking 0 go into finishGrid as
 * single labels, and each ranked award gets a ChildContent group headed "Top N" that holds its own
 * labels. Rows are added on enable, each grid is sorted once filled, and OnDisable destroys them
 * all.
 */
using UnityEngine;
using System.Collections;

public class CompetitionRewardScrollViewController : MonoBehaviour {
	
	//显示首次完成比赛奖励的Grid
	public GameObject finishGrid;
	//显示具体奖励父Grid
	public GameObject fatherGrid;

	/*用gridItem来记录grid当前要添加的子对象*/
	private GameObject gridItem;
	
	/* awardList用来存储服务器返回的字符串，表示奖品 */
	private ArrayList[] awardList;
	
	private void OnEnable()
	{
		if(GameData.selectedComp==null)
			return;
		// Each award becomes a one-element list holding its reward text, in the same order as
		// award, so award[i] can be checked below.
		awardList = System.Array.ConvertAll(GameData.selectedComp.award, a => new ArrayList { CommonUtil.getRewardByType(a.awardtype, a.awardcount) });
		for(int i=0;i<awardList.Length;i++)
		{
			if(GameData.selectedComp.award[i].ranking==0)
			{	
				for(int j=0;j<awardList[i].Count;j++)
				{
						//奖励的数量以及类型通过prefab中的UILabel组件显示
						gridItem = NGUITools.AddChild(finishGrid,Resources.Load("CompetitionFinishGiftItem") as GameObject);
						gridItem.GetComponent<UILabel>().text=awardList[i][j].ToString();
				}
				finishGrid.GetComponent<UIBetterGrid>().SortBasedOnScrollMovement();
			}
			else
			{
				/* 取得gridItem组件的传入，这样添加的gridItem会是一个ChildContent类型的 */
				gridItem=NGUITools.AddChild(fatherGrid,Resources.Load("ChildContent") as GameObject);
				
				/* top 是表示 "前几名"的子对象 */
				gridItem.GetComponent<ChildContent>().top.text="Top "+GameData.selectedComp.award[i].ranking;
				
				for(int j=0;j<awardList[i].Count;j++)
				{
					GameObject child=NGUITools.AddChild(gridItem.GetComponent<ChildContent>().childGrid,Resources.Load("TopRewardItem") as GameObject);
					child.GetComponent<UILabel>().text=awardList[i][j].ToString();

				}
				
				// Each group's inner grid is sorted before the parent grid is sorted at the end.
				gridItem.GetComponent<ChildContent>().childGrid.GetComponent<UIBetterGrid>().SortBasedOnScrollMovement();
			}
		}
		
		 fatherGrid.GetComponent<UIBetterGrid>().SortBasedOnScrollMovement();
		
	}
	
	private void OnDisable()
	{
		foreach(Transform trans in finishGrid.transform)
		{
			Destroy(trans.gameObject);
		}
		foreach(Transform trans in fatherGrid.transform)
		{
			Destroy(trans.gameObject);
		}
		
	}
}
