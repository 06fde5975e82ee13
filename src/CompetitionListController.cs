/*
 * Shows the selected competition's leaderboard. After checking the network, it asks
 * Interface.GetMyRanking for the player's ranking and fills the rank and best-record labels in the
 * callback. It then adds one row per entry in CompetitionController's results and highlights the
 * player's row. OnDisable destroys the rows so the next enable rebuilds them.
 */
using UnityEngine;
using UI;

public class CompetitionListController : MonoBehaviour 
{
	public static int count=0;
	public GameObject grid;
	
	public UILabel competitionName;
	public UILabel myRank;
	public UILabel bestRecord;
	
	public UIScrollView scrollView;
		
	private int playerRanking;
	
	void OnEnable()
	{
		if( GameData.selectedComp == null )
			return;
		
		competitionName.text = GameData.selectedComp.actName;
		if(!Interface.isNetworkConnected())
		{
			DialogRootController.instance.ShowDialog(DialogType.NoConnection);
			return;
		}
		
		// Everything below runs in the callback; a false result shows the timeout dialog and
		// leaves the labels unchanged.
		Interface.GetMyRanking(true, GameData.selectedComp, (bool ondone) =>
		{
			if(!ondone)
			{
				DialogRootController.instance.ShowDialog(DialogType.Timeout);
				return;
			}
			
			playerRanking=GameData.selectedComp.playerRanking;
			// A recordTime of 0 means there is no record.
			bestRecord.text=GameData.selectedComp.recordTime==0?"无":CommonUtil.GetFormatTime(GameData.selectedComp.recordTime);
			if(playerRanking>0)
			{
				myRank.text="第 "+playerRanking.ToString()+" 名";
			}
			else
			{
				myRank.text="未排名";
			}
			// Without other players' rankings, only the player's own labels are shown.
			if(!CompetitionController.instance.hasPlayersRanking)
			{
				return;
			}
			
			int resultCount=CompetitionController.instance.compResults.Length;
			
			for(int i=0;i<resultCount;i++)
			{
				GameObject temp = NGUITools.AddChild(grid,Resources.Load("CompetitionListItem") as GameObject);
				CompetitionListItem item=temp.GetComponent<CompetitionListItem>();
				item.pos.text = CompetitionController.instance.compResults[i].ranking.ToString();
				item.labName.text = CompetitionController.instance.compResults[i].nickName;
				item.motor.text = CommonUtil.GetMotorNameByMotorId(CompetitionController.instance.compResults[i].motorId);
				item.time.text = CommonUtil.GetFormatTime(CompetitionController.instance.compResults[i].recordTime);
				// Rows are taken to be in rank order, so rank 3 highlights row index 2; rank 0
				// matches no row.
				if(playerRanking-1==i)
				{
					item.background.color=new Color(0x4a/255.0f,0x4a/255.0f,0xff/255.0f,0xa0/255.0f);
				}
			}
			
			// Sorted and scrolled back to the start only after all rows exist.
			grid.GetComponent<UIBetterGrid>().SortBasedOnScrollMovement();
			scrollView.ResetPosition();
		});
	}
	
	void OnDisable()
	{
		foreach(Transform t in grid.transform)
		{
			Destroy(t.gameObject);
		}
	}
}
