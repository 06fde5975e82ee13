/*
 * Shows the text of the selected level's task at taskIndex, with a lit or greyed star for its
 * finished state, each time the object is enabled.
 */
using UnityEngine;

namespace UI{
	public class TaskInfo : MonoBehaviour {
		public int taskIndex;
		public UILabel taskInfo;
		public UISprite sprStarIcon;
		
		void OnEnable(){
			UpdateInfo();
		}
	
		void UpdateInfo(){
			// If the task list is missing or the index is past its end, an error is logged and the
			// label and star are left unchanged.
			if(GameData.selectedLevel.tasks == null || taskIndex >= GameData.selectedLevel.tasks.Length){
				Debug.LogError("Level Task Index : " + taskIndex + " None !");
				return;
			}
			taskInfo.text = UIInfo.GetTaskInfo(GameData.selectedLevel.tasks[taskIndex]);
			sprStarIcon.color = GameData.selectedLevel.tasks[taskIndex].isFinished?
				Color.white:GameData.GrayedColor;
		}
	}
}
