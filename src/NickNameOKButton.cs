/*
 * Checks a new nickname and sends it to the server, charging costInfo diamonds on every change
 * after the first. Start loads DFA once. OnClick requires a length of 2 to 8, a name different
 * from the current one, and no filtered words. A first name goes straight to ChangeNickname;
 * otherwise the static instance is pointed at this object and ChangeNicknameConfirm opens.
 * verifiedNickName carries the checked name into ChangeNickname, so ChangeNickname relies on a
 * successful OnClick having run first.
 */
using UI;
using UnityEngine;
using Gallanix.Update;

public class NickNameOKButton : MonoBehaviour
{
    public static NickNameOKButton instance;

    public UIInput nickName;
    public UILabel labError;
    public UILabel labRandomBtn;
    public CostInfo costInfo;
    public UISprite sprRandomBtnBG;
    public UISprite sprRandomBtnIcon;
    public BoxCollider colRandomBtn;

    private string verifiedNickName;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        DFA.Load();
    }

    void OnEnable()
    {
        labError.text = string.Empty;
        nickName.value = string.Empty;
        SetRandomBtn(true);
    }

    void Update()
    {
        // Spaces are stripped every frame, so they never count toward the length check.
        nickName.value = nickName.value.Replace(" ", string.Empty);
    }

    void SetRandomBtn(bool isEnable)
    {
        colRandomBtn.enabled = isEnable;

        if (isEnable)
        { 
            sprRandomBtnBG.color = Color.white;
            sprRandomBtnIcon.color = Color.white;
            labRandomBtn.color = Color.white;
        }
        else
        { 
            sprRandomBtnBG.color = GameData.GrayedColor;
            sprRandomBtnIcon.color = GameData.GrayedColor;
            labRandomBtn.color = Color.gray;
        }
    }

    void OnClick()
    {
        // Carriage returns are removed just before the check, so a pasted line break does not
        // count toward length.
        nickName.value = nickName.value.Replace("\r", string.Empty);
        // The length is counted in UTF-16 chars: "ab" passes, and a 9-character name fails.
        if (nickName.value.Length < 2 || nickName.value.Length > 8)
        {
            labError.text = "昵称错误，请重新输入！\n注意：昵称长度为2-8个字符！";
        }
        else if (nickName.value.Equals(UserAllInfo.allInfo.nickname))
        {
            labError.text = "昵称未修改，请输入与当前不同的昵称！";
        }
        else
        {
			bool IsContain=false;
            // Only the filtered result is sent later, and any filter match rejects the name here.
            verifiedNickName = DFA.FilterWords(nickName.value, out IsContain);
            if (IsContain)
            {
                labError.text = "昵称中存在敏感字符，请重新输入！";
            }
            else
            {
                labError.text = string.Empty;
                if (!Interface.isNetworkConnected())
                {
                    DialogRootController.instance.ShowDialog(DialogType.NoConnection);
                    return;
                }
                if (string.IsNullOrEmpty(UserAllInfo.allInfo.nickname))//第一次修改昵称，走正常流程
                {
                    ChangeNickname();
                }
                else//再次改昵称，增加付费确认
                {
                    instance = this;
                    DialogRootController.instance.ShowDialog(DialogType.ChangeNicknameConfirm);
                }
            }
        }
    }

    /// <summary>
    /// 修改昵称
    /// </summary>
    public void ChangeNickname()
    {
        // The diamond count is reloaded from storage (20 if none is saved). The balance sent is
        // the full count for a first name, or count minus costInfo.value for a rename, for example
        // 50 - 10 = 40.
        GameData.diamondCount = CommonUtil.GetDataInt("DiamondCount", 20);
        Interface.ChangeNickname(true, verifiedNickName, string.IsNullOrEmpty(UserAllInfo.allInfo.nickname) ? GameData.diamondCount : GameData.diamondCount - costInfo.value, delegate(int code)
        {
            // Only -1, 10005 and 10000 are handled; any other code leaves the dialog open with no
            // message.
            switch (code)
            {
                case -1:
                    //超时
                    DialogRootController.instance.ShowDialog(DialogType.Timeout);
                    break;
                case 10005:
                    //昵称被占用 
                    labError.text = "已经存在的昵称，请重新输入！";
                    break;
                case 10000:
                    // This still sees the old nickname, so only renames are charged locally; the
                    // charge is saved and reported as spent diamonds before the new name is
                    // stored.
                    if (!string.IsNullOrEmpty(UserAllInfo.allInfo.nickname))
                    {
                        GameData.diamondCount -= costInfo.value;
                        CommonUtil.SetDataInt("DiamondCount", GameData.diamondCount, true);
                        EventController.instance.CollectDataByType(EventContentType.AddUpCostDiamond, costInfo.value);
                    }
                    UserAllInfo.allInfo.nickname = verifiedNickName;
                    CommonUtil.SetDataString("NickName", UserAllInfo.allInfo.nickname, true);//设置昵称，存储到永久路径下
                    DialogRootController.instance.CloseDialog();
                    break;
            }
        });
    }


    public void GetRandomNickname()
    {
        labError.text = "正在获取随机昵称...";
        // The button's collider stays off while a request is pending, which blocks repeat
        // requests; the callback turns it back on whatever the result.
        SetRandomBtn(false);
        Interface.GetRandomNickname(delegate(int code, string nickname)
        {
            labError.text = string.Empty;
            SetRandomBtn(true);
            switch (code)
            {
                // Only code 10000 fills the input; any other code shows the failure text.
                case 10000:
                    nickName.value = nickname;
                    break;
                default:
                    labError.text = "昵称获取失败啦，就输入一个呗！";
                    break;
            }
        });
    }
}
