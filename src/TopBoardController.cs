/*
 * Drives the top bar of the menus. On enable it chooses which parts to show for the current menu
 * type and reloads the saved gold and diamond counts. Every frame it compares the shown counts
 * with GameData. A changed gold or diamond count starts an iTween value tween from the old number
 * to the new one, which calls UpdateGoldText or UpdateDiamondText as it runs; the star count is
 * written directly. The cached counts start at -1, so the first comparison against real counts
 * tweens up from -1.
 */
using UnityEngine;

public class TopBoardController : MonoBehaviour {
    public UILabel goldLabel;

    public UILabel diamondLabel;

    public UILabel starLabel;

    private float goldTime;

    private float diamondTime;

    public GameObject goBackButton;

    public GameObject goMotorInfo;

    public GameObject goTypeInfo;

    public GameObject goUserInfo;

    public GameObject goGold;

    public GameObject goDiamond;

    public GameObject goStar;

    /// <summary>
    /// Last counts shown or being tweened to, compared each frame against GameData.
    /// </summary>
    private int goldCount = -1;

    private int diamondCount = -1;

    private int starCount = -1;

    void OnEnable() {
        UpdateInfo();
    }

    void Update() {
        UpdateGold();
        UpdateDiamond();
        UpdateStar();
    }

    /// <summary>
    /// Hides every part first, so each menu case only has to enable its own parts.
    /// </summary>
    void SetAllDisable() {
        goBackButton.SetActive(false);
        goUserInfo.SetActive(false);
        goMotorInfo.SetActive(false);
        goTypeInfo.SetActive(false);
        goGold.SetActive(false);
        goDiamond.SetActive(false);
        goStar.SetActive(false);
    }

    void UpdateInfo() {
        SetAllDisable();
        // Only the main menu shows user info. The garage and motor view show motor info, and every
        // other menu shows the type title instead.
        switch (MenuRootController.instance.currentType()) {
            case MenuType.MAIN:
                goUserInfo.SetActive(true);
                goGold.SetActive(true);
                goDiamond.SetActive(true);
                goStar.SetActive(true);
            break;
            case MenuType.GARAGE:
                goGold.SetActive(true);
                goDiamond.SetActive(true);
                goStar.SetActive(true);
                goBackButton.SetActive(true);
                goMotorInfo.SetActive(true);
            break;
            case MenuType.MOTOR_VIEW:
                goBackButton.SetActive(true);
                goMotorInfo.SetActive(true);
            break;
            default:
                goBackButton.SetActive(true);
                goTypeInfo.SetActive(true);
                goGold.SetActive(true);
                goDiamond.SetActive(true);
                goStar.SetActive(true);
            break;
        }
		// Reloading the saved counts here lets the next Update calls tween the labels to them.
		GameData.goldCount = CommonUtil.GetDataInt("GoldCount", 500);
		GameData.diamondCount = CommonUtil.GetDataInt("DiamondCount", 20);
    }

    private void UpdateGold() {
        if (goldCount != GameData.goldCount) {
            iTween.ValueTo(gameObject, iTween.Hash("from", goldCount, "to", GameData.goldCount, "onupdate",
                "UpdateGoldText", "ignoretimescale", true));
            // The cache is updated as soon as the tween starts, so one change starts one tween.
            // E.g. going from 500 to 420 tweens the label down while goldCount already holds 420.
            goldCount = GameData.goldCount;
        }
        // With no tween left (iTween.Stop ends them all), the label shows the count.
        else if (GetComponent<iTween>() == null) {
            UpdateGoldText(goldCount);
        }
    }

    public void UpdateGoldText(int value) {
        goldLabel.text = value + string.Empty;
    }

    private void UpdateDiamond() {
        if (diamondCount != GameData.diamondCount) {
            iTween.ValueTo(gameObject, iTween.Hash("from", diamondCount, "to", GameData.diamondCount, "onupdate",
                "UpdateDiamondText", "ignoretimescale", true));
            diamondCount = GameData.diamondCount;
        }
        // With no tween left (iTween.Stop ends them all), the label shows the count.
        else if (GetComponent<iTween>() == null) {
            UpdateDiamondText(diamondCount);
        }
    }

    public void UpdateDiamondText(int value) {
        diamondLabel.text = value + string.Empty;
    }

    private void UpdateStar() {
        // Stars change without a tween, and the label is rewritten only when the total differs
        // from the last shown value.
        if (starCount != GameData.allStarCount) {
            starCount = GameData.allStarCount;
            starLabel.text = starCount + string.Empty;
        }
    }

    public void EnterUserCenter() {
        Debug.LogError("点击用户信息按钮......");
         // Calls BillingManager.ShowAd with 19 before switching to the user center menu.
         BillingManager.ShowAd(19);
        MenuRootController.instance.ShowMenu(MenuType.USER_CENTER);
    }
}
