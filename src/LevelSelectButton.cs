/*
 * Shows one level's map sprite and opens the level info menu for it. The button is disabled every
 * frame while seasonData is locked.
 */
using UnityEngine;

public class LevelSelectButton : MonoBehaviour
{
	public SeasonData seasonData;//赛季数据
	public LevelData leveData;//关卡数据
	public UIButton uiButton;//关卡按钮

	void Start()
	{
		GetComponent<UISprite>().spriteName = leveData.levelMap;
		uiButton.normalSprite = leveData.levelMap;
	}

	void OnEnable()
	{
		Update();
	}

	void Update()
	{
		uiButton.isEnabled = (seasonData.isLock == false);
	}

	void OnClick()
	{
		GameData.selectedLevel = leveData;//存储选中关卡的数据（用于传输到关卡内部）
		MenuRootController.instance.ShowMenu(MenuType.LEVEL_INFO);//显示关卡信息简介界面
	}
}
