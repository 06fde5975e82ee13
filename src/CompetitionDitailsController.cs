using UnityEngine;
using UI;

/// <summary>
/// Competition header: name, map, mode styling and the motor index points.
/// The left and right select buttons step through the allowed motors; the start races it.
/// </summary>
public class CompetitionDitailsController : MonoBehaviour 
{
	
	public UILabel labName;
	public UISprite sprMapIcon;
	public UISprite sprTypeBG;
	public UISprite sprTypeText;
	
	public GameObject leftSelectButton;
	public GameObject rightSelectButton;
	public UIWidget indexPoints;
	public LevelData levelData;
	
	
	private void OnEnable()
	{
		if(GameData.selectedComp == null)
			return;
		
		labName.text = GameData.selectedComp.actName;
		sprMapIcon.spriteName = UIInfo.GetLevelMapSpriteByMapId(GameData.selectedComp.actMap);
		// actModel 1 uses the blue fence style; any other value uses the red classic style.
		sprTypeBG.spriteName = GameData.selectedComp.actModel==1?"Frame_BG_Comptition_Blue":"Frame_BG_Comptition_Red";
		sprTypeText.spriteName = GameData.selectedComp.actModel==1?"Label_Fence":"Label_Classic";
		
		MotorShowController.instance.updateShowMotors();
		MotorIndexPoints.instance.updateSelectedPoints();
		// Index points are shifted left 15 per extra motor to stay centred, e.g. 3 motors give
		// -30.
		float leftAnchor=-15*(MotorShowController.instance.Motors.Length-1);
		indexPoints.leftAnchor.Set(0.5f,leftAnchor);
		indexPoints.UpdateAnchors();
	}
	
	/// <summary>
	/// The competition's race, as a multiplayer race is set up: fence or classic from actModel, the
	/// map of actMap and the player's record in it; the chosen motor goes through the purchase gate.
	/// </summary>
	public void StartGame()
	{
		CompetitionDatas comp = GameData.selectedComp;
		levelData.levelType = comp.actModel==1?LevelType.CompetitionFence:LevelType.CompetitionClassic;
		levelData.levelName = comp.actName;
		levelData.levelScene = "Race"+comp.actMap;
		levelData.levelMap = UIInfo.GetLevelMapSpriteByMapId(comp.actMap);
		levelData.recordTime = comp.recordTime;
		GameData.selectedLevel = levelData;
		StartBoard.StartGame();
	}
}
