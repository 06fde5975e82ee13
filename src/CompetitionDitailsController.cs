using UnityEngine;
using UI;

/// <summary>
/// Competition header: name, map, mode styling and the motor index points.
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
	
}
