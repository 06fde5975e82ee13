/*
 * Sets the title label of the top bar from the current menu type each time the object is enabled.
 * The prop and player-matching menus take their title from the selected level's type instead, so
 * GameData.selectedLevel must be set before those menus open. Menu or level types without a case
 * leave the previous text unchanged.
 */
using UnityEngine;

public class TypeInfoController : MonoBehaviour {
    public UILabel typeInfo;

    void OnEnable() {
        switch (MenuRootController.instance.currentType()) {
            case MenuType.USER_CENTER:
                typeInfo.text = "用户中心";
            break;
            case MenuType.WEAPON:
                typeInfo.text = "武器选择";
            break;
            case MenuType.MISSION:
                typeInfo.text = "任务";
            break;
            case MenuType.STORE:
                typeInfo.text = "商城";
            break;
            case MenuType.LEVEL:
                typeInfo.text = "闯关模式";
            break;
            case MenuType.LOTTERY:
                typeInfo.text = "夺宝";
            break;
        	case MenuType.PROP:
            	// The prop menu title follows the level mode. Classic, knockout and fence levels
            	// share one title, the two competition types share another, and each multiplayer
            	// type has its own.
            	switch (GameData.selectedLevel.levelType) {
                    case LevelType.Classic:
                    case LevelType.Knockout:
                    case LevelType.Fence:
                        typeInfo.text = "闯关模式";
                    break;
                    case LevelType.CompetitionClassic:
                    case LevelType.CompetitionFence:
                        typeInfo.text = "赛事模式";
                    break;
                    case LevelType.MultiplayerClassic:
                        typeInfo.text = "多人竞速";
                    break;
                    case LevelType.MultiplayerKnockout:
                        typeInfo.text = "多人淘汰";
                    break;
                }
            	break;
            // All three competition menus share one title.
            case MenuType.COMPETITIONSUMMARY:
            case MenuType.COMPETITIONDETAILS:
            case MenuType.COMPETITIONLIST:
                typeInfo.text = "赛事模式";
            break;
            case MenuType.MUILTY_PLAYER:
                typeInfo.text = "多人对战";
            break;
            case MenuType.MATCH_PALYER:
                // Only the two multiplayer level types set a title here; any other type keeps the
                // old text.
                switch (GameData.selectedLevel.levelType) {
                    case LevelType.MultiplayerClassic:
                        typeInfo.text = "多人竞速";
                    break;
                    case LevelType.MultiplayerKnockout:
                        typeInfo.text = "多人淘汰";
                    break;
                }
            break;
            default:
            break;
        }
    }
}
