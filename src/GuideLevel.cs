/*
 * Runs the tutorial flow. StartGuide loads a fixed guide race: it fills GameData's level, motor
 * and weapon selections and turns on button mode and auto-attack. StartMenuGuide follows it with
 * the garage walkthrough, and PassGuide skips the tutorial entirely. Flags are set in GameData and
 * in stored settings, and RecordGuide also reports them through Interface.
 */
using UnityEngine;

public class GuideLevel : MonoBehaviour
{
	public LevelData guideLevel;
	public MotorData guideMotor;
	public WeaponData guideWeapon;
	public GameObject guideBoard;

	public void StartGuide()
	{
		GameData.isInGuideScene=true;
		GameData.useMissileEnable=false;
		GameData.selectedLevel=guideLevel;
		GameData.selectedMotor=guideMotor;
		GameData.selectedWeapon=guideWeapon;
		GameData.isButtonMode=true;
		CommonUtil.SetDataBool("isButtonMode",GameData.isButtonMode);
		
		GameData.isAutoAttack=true;
		CommonUtil.SetDataBool("isAutoAttack",GameData.isAutoAttack);
		
		// Passing false clears only the first-launch flag, so the menu and upgrade guides stay
		// pending for StartMenuGuide.
		this.RecordGuide(false);
		MenuRootController.instance.ShowMenu(MenuType.START_LOAD);
	}
	
	public void ShowConfirm()
	{
		DialogRootController.instance.ShowDialog(DialogType.GuideTipConfirm);
	}
	
	/// <summary>
	/// Back from the guide race: while the menu guide is needed, it starts at the garage's first part.
	/// </summary>
	public void StartMenuGuide()
	{
		GameData.isInGuideScene=false;
		if(GameData.isNeedMenuGuide)
		{
			GameData.isShowMenuGuide=true;
			MenuRootController.instance.ShowMenu(MenuType.GARAGE);
			GuideExeMessage.instance.ShowGuide(GuideType.START_UPDATE_MOTOR);
		}
	}
	
	public void PassGuide()
	{
		GameData.isInGuideScene=false;
		GameData.isShowMenuGuide=false;
		this.RecordGuide(true);
		DialogRootController.instance.Show(false);	
	}
	
	/// <summary>
	/// The first-launch flag is cleared only while it is still set; isPass additionally clears both
	/// later guide flags.
	/// </summary>
	private void RecordGuide(bool isPass)
	{
		if(GameData.isFirstIntoGame)
		{
			GameData.isFirstIntoGame=false;
			CommonUtil.SetDataBool("isFirstIntoGame",false);
			Interface.FirstIntoGameChange(false,null);
		}
		if(isPass)
		{
			GameData.isNeedMenuGuide=false;
			CommonUtil.SetDataBool("isNeedMenuGuide",false);
			Interface.NeedMenuGuideChange(false,null);
			
			GameData.isNeedUpdateGuide=false;
			CommonUtil.SetDataBool("isNeedUpdateGuide",false);
			Interface.NeedUpdateGuideChange(false,null);
		}
	}
}
