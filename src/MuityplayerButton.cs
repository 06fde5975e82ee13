/*
 * Gates the multiplayer menu behind a chain of checks in OnClick: BillingManager's mask, the
 * multiplayer switch in FunctionSwitchController, the network, and a nickname. The hot tag follows
 * the same switch whenever the button is enabled. Without a nickname it fetches one; if the reply
 * is still empty it opens the nickname editor, otherwise it calls OnClick again. With a nickname
 * it loads multiplayer reward info and opens the menu only on success.
 */
using UI;
using UnityEngine;

public class MuityplayerButton : MonoBehaviour
{
    public static MuityplayerButton instance;
    public GameObject goHotTag;

    void Awake()
    {
        instance = this;
    }

    void OnEnable()
    {
        goHotTag.SetActive(FunctionSwitchController.instance.IsMultiplayerModeOpened);
        SetEnable(FunctionSwitchController.instance.IsMultiplayerModeOpened);
    }

    private void SetEnable(bool isEnable)
    {
    }
    public void OnClick()
    {
        Debug.LogError("点击多人对战按钮.....");
        BillingManager.ShowAd(12);//点击多人对战按钮
        if (BillingManager.isMaskMuityplayer())
        {
            DialogRootController.instance.ShowDialog(DialogType.FunctionLock);//功能尚未开启
            return;
        }
        SoundManager.instance.PlayButtonClickEffect();//播放按钮点击音效
        if (!FunctionSwitchController.instance.IsMultiplayerModeOpened)
        {
            // The competition selection flag is cleared before the function tip dialog opens.
            FunctionSwitchController.instance.IsSelectedCompetitionMode = false;
            DialogRootController.instance.ShowDialog(DialogType.FunctionTip);
            return;
        }
        if (!Interface.isNetworkConnected())
        {
            DialogRootController.instance.ShowDialog(DialogType.NoConnection);
            return;
        }
        if (string.IsNullOrEmpty(UserAllInfo.allInfo.nickname))
        {
            Interface.GetNickName(true, delegate(bool getNickName)
            {
                if (getNickName)
                {
                    if (string.IsNullOrEmpty(UserAllInfo.allInfo.nickname))
                    {
                        DialogRootController.instance.ShowDialog(DialogType.EditUserNickname);
                    }
                    else
                    {
                        // Re-entry runs every check again, including ShowAd and the click sound;
                        // it cannot come back to this branch because the nickname is now
                        // non-empty.
                        OnClick();
                    }
                }
                else
                {
                    DialogRootController.instance.ShowDialog(DialogType.Timeout);
                }
            });
            
        }
        else
        {
            //获取对战场次
            Interface.GetMultiRewardInfo(true, delegate(bool isSuccess)
            {
                if (isSuccess)
                {
                    MenuRootController.instance.ShowMenu(MenuType.MUILTY_PLAYER);
                }
                else
                {
                    DialogRootController.instance.ShowDialog(DialogType.Timeout);
                }
            });
        }
    }
}
