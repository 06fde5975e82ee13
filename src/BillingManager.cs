using UnityEngine;
using System;
using UI;
using Client;
using System.Runtime.CompilerServices;
#if !UNITY_EDITOR
#endif
public class BillingManager : MonoBehaviour
{
    public static BillingManager instance;

	public bool isLogEnable;
	public bool isDebug;
	private CostInfo costInfo;
	private string orderId;//计费平台订单ID(计费请求流水号ID)
	private string monthOrderId;
    private LayerMask currentMask;
    private CostInfo mmcostInfo;
    public static bool Tutorial = true;
	void Update()
	{
	}

    void Awake()
    {
        InitManager();
    }


    public void InitManager()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        SetLogEnable(isLogEnable);
        try
        {
            _JClass = new AndroidJavaClass("com.mogoomobile.billing.BillingManager");
        }catch(Exception ex)
        {
            Debug.Log(ex.Message);
        }
    }

    void OnApplicationPause(bool pauseStatus)
    {
        if(pauseStatus)
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.mogoomobile.billing.BillingManager"))
            {
                jc.CallStatic("doPause");
            }
        }
        else
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.mogoomobile.billing.BillingManager"))
            {
                jc.CallStatic("doResume");
            };
        }

        int pressIndex = Get3DTouchIndex();

        if (pauseStatus == false && pressIndex != 0 && MenuRootController.instance != null && !GameData.isShowDialog && !GameData.isStartToPlay && !GameData.isShowMenuGuide)
        {
            MenuRootController.instance.ClearMenu();

            switch (pressIndex)
            {
                case 1:
                    MenuRootController.instance.ShowMenu(MenuType.LEVEL);
                    break;

                case 2:
                    CompetitionButton.instance.OnClick();
                    break;

                case 3:
                    MuityplayerButton.instance.OnClick();
                    break;
            }
        }
    }

    void OnApplicationQuit()
    {
        Destory();
    }

    public static void DoExitGame()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.mogoomobile.billing.BillingManager"))
        {
            jc.CallStatic("doExitGame");
        };
    }

    public static void UnityExitGame()
    {
        Application.Quit();
    }

    private bool isNeedShowWait = true;
    public void DoBilling(CostInfo costInfo)
    {
        Debug.LogError("costInfo.payCode.."+costInfo.payCode);
        this.costInfo = costInfo;

        if(isDebug)
        {
            Debug.LogError("isDebug");
            Invoke("DoSuccess",1f);
        }
        else
        {
            orderId = UIInfo.ConvertDateTimeLong(System.DateTime.Now).ToString();

            TalkingDataAnalytics.CurrencyRequest(orderId,this.costInfo);


            using (AndroidJavaClass jc = new AndroidJavaClass("com.mogoomobile.billing.BillingManager"))
            {
                isNeedShowWait = jc.CallStatic<bool>("doBilling",this.costInfo.payCode,orderId);
            };
        }

        if (isNeedShowWait)
        {
            DialogRootController.instance.ShowDialog(DialogType.BuyWait);
        }
    }

    public void HuanWweiBuDan(string Str)
    {
        Debug.LogError("安卓传过来的PayCode..." + Str);
        switch (Str)
        {
            case "1":
                myGiftSuccess("1");
                break;
            case "2":
                myGiftSuccess("2");
                break;
            case "3":
                myGiftSuccess("3");
                break;
            case "4":
                myGiftSuccess("4");
                break;
            case "5":
                myGiftSuccess("5");
                break;
            case "6":
                myMissile("6");
                break;
            case "7":
                myGoldSucces("1");
                break;
            case "8":
                myGoldSucces("2");
                break;
            case "9":
                myDobillSuccess("1");
                break;
            case "10":
                myDobillSuccess("2");
                break;
            case "11":
                myDobillSuccess("3");
                break;
            case "12":
                myDobillSuccess("4");
                break;
            case "13":
                myDobillSuccess("5");
                break;
            case "14":
                myDobillSuccess("6");
                break;
        }
    }

    public void myDobillSuccess(string Str)
    {
        int i = int.Parse(Str);
        if (i == 1 || i == 2 || i == 3 || i == 4 || i == 5 || i == 6 || i == 7)
        {
            DynamicDiamondData _data = null;
            _data = DynamicDiamondController.instance.GetDiamondDataById(i);
            Debug.LogError("_data.costInfo.diamondId.." + _data.diamondId);
            Debug.LogError("_data.costInfo.count.." + _data.count);
            costInfo = _data.costInfo;

            DynamicPropController.instance.missilePropData.DiamondData.myInit(_data.diamondId, _data.count, _data.costInfo);
            _data.costInfo.myCost(null, (result) =>
            {
                Debug.LogError("myCost...");
                DynamicPropController.instance.missilePropData.DiamondData.CostSuccess(null);
            });
            Invoke("DoSuccess", 1f);
        }
    }

    public void myGoldSucces(string Str)
    {
        int i = int.Parse(Str);
        if (i == 1 || i == 2 || i == 3)
        {
            DynamicGoldData _data = null;
            _data = DynamicGoldController.instance.GetGolddDataById(i);
            costInfo = _data.costInfo;
            
            _data.myInit(_data.goldId, _data.count, _data.costInfo);
            _data.costInfo.myCost(null, (result) =>
            {
                Debug.LogError("myCost...");
                _data.CostSuccess(null);
            });
            Invoke("DoSuccess", 1f);
        }
    }

    public void myGiftSuccess(string Str)
    {
        int i = int.Parse(Str);
        DynamicSpreeData _data = DynamicSpreeController.instance.GetSpreeDataBySort(i);
        DynamicSpreeData _lrs = DynamicSpreeController.instance.GetSpreeDataBySort(i);
        DynamicSpreeController.instance.currentSpree = _lrs;
        _data = DynamicSpreeController.instance.GetSeletedData();
        costInfo = _data.costInfo;

        _data.myInit(_data.spreeId, _data.costInfo, _data.contents);
        _data.costInfo.myCost(null, (result) =>
        {
            Debug.LogError("myCost..." + _data.spreeId);
            _data.CostSuccess();
        });
        Invoke("DoSuccess", 1f);
    }

    public void myMissile(string Str)
    {
        int i = int.Parse(Str);
        if (i == 6)
        {
            DynamicPropData _data = null;
            _data = DynamicPropController.instance.missilePropData;
            _data.myInit(_data.backCount);
            _data.CostSuccess_ByMoney();
        }
    }
    /// <summary>
    /// 判断是否为OPPO平台.
    /// </summary>
    /// <param name="Str"></param>
    public static bool isOPPO = false;
    public void IsOPPOPlatform(string Str)
    {
        Debug.LogError("判断是否为OPPO平台...........");
        int i = int.Parse(Str);
        if (i == 1)
        {
            isOPPO = true;
            Debug.LogError("判断OPPO平台为True..........");
        }
        else
        {
            isOPPO = false;
        }
    }

    /// <summary>
    /// 获取钻石金币.
    /// </summary>
    /// <param name="Str"></param>
    public void myFreeDGSuccess(string Str)
    {
        int i = int.Parse(Str);
        if (i == 1)//金币
        {
            DynamicGoldData _data = null;
            _data = DynamicGoldController.instance.GetGolddDataById(i);
            costInfo = _data.costInfo;
            _data.myInit(_data.goldId, 1000, _data.costInfo);
            _data.costInfo.myCost(null, (result) =>
            {
                Debug.LogError("myCost...");
                _data.CostSuccess(null);
            });
            Invoke("GetGoldSuccess", 1f);
        }
        if (i == 2)//钻石
        {
            DynamicDiamondData _data = null;
            _data = DynamicDiamondController.instance.GetDiamondDataById(i);
            Debug.LogError("_data.costInfo.diamondId.." + _data.diamondId);
            Debug.LogError("_data.costInfo.count.." + _data.count);
            costInfo = _data.costInfo;

            DynamicPropController.instance.missilePropData.DiamondData.myInit(_data.diamondId, 5, _data.costInfo);
            _data.costInfo.myCost(null, (result) =>
            {
                Debug.LogError("myCost...");
                DynamicPropController.instance.missilePropData.DiamondData.CostSuccess(null);
            });
            Invoke("GetDiamondSuccess", 1f);
        }
    }
    #region 随机获取钻石金币成功后应用程序显示提示框.
    public void GetGoldSuccess()
    {
        if (!isDebug)
        {
            TalkingDataAnalytics.CurrencySuccess(orderId);
        }
        if (isNeedShowWait)
        {
            DialogRootController.instance.CloseDialog();
        }
        costInfo.CostSuccess();
        DialogRootController.instance.CloseDialog();
        DialogRootController.instance.ShowDialog(DialogType.GetGoldSuccess);
    }
    public void GetDiamondSuccess()
    {
        if (!isDebug)
        {
            TalkingDataAnalytics.CurrencySuccess(orderId);
        }
        if (isNeedShowWait)
        {
            DialogRootController.instance.CloseDialog();
        }
        costInfo.CostSuccess();
        DialogRootController.instance.CloseDialog();
        DialogRootController.instance.ShowDialog(DialogType.GetDiamondSuccess);
    }
    #endregion

    public void DoSuccess()
    {
        if(!isDebug)
        {

            TalkingDataAnalytics.CurrencySuccess(orderId);
        }
		if(isNeedShowWait)
        {
            DialogRootController.instance.CloseDialog();
        }
		costInfo.CostSuccess();
    }
	
    public void DoOrderReissue(string payCodeStr)
    {
        foreach (DynamicSpreeData _data in DynamicSpreeController.instance.localSpreeDatas)
        {
            if (_data.costInfo.payCode.Equals(payCodeStr))
            {
                _data.CostSuccess();
                return;
            }
        }

        foreach (DynamicDiamondData _data in DynamicDiamondController.instance.diamondDatas)
        {
            if (_data.costInfo.payCode.Equals(payCodeStr))
            {
                _data.CostSuccess(null);
                return;
            }
        }

        if (DynamicPropController.instance.missilePropData.DiamondData.costInfo.payCode.Equals(payCodeStr))
        {
            DynamicPropController.instance.missilePropData.DiamondData.CostSuccess(null);
            return;
        }

        foreach (DynamicGoldData _data in DynamicGoldController.instance.goldDatas)
        {
            if (_data.costInfo.payCode.Equals(payCodeStr))
            {
                _data.CostSuccess(null);
                return;
            }
        }
    }

    public void DoMonthBilling(bool autoBuy = false)
    {
        CostInfo monthCost = DynamicSpreeController.instance.GetMonthData().costInfo;
        if(monthCost == null)
        {
            return;
        }
        Debug.LogError("DoMonthBilling");
        if(isDebug)
        {
            Invoke("DoMonthSuccess",1f);
        }
        else
        {
            monthOrderId = UIInfo.ConvertDateTimeLong(System.DateTime.Now).ToString();

            //Request
            TalkingDataAnalytics.CurrencyRequest(monthOrderId,monthCost);

            using (AndroidJavaClass jc = new AndroidJavaClass("com.mogoomobile.billing.BillingManager"))
            {
                isNeedShowWait = jc.CallStatic<bool>("doMonthBilling",monthCost.payCode, monthOrderId);
            };
        }

        isAutoBuyMonth = autoBuy;
        if(isAutoBuyMonth)
        {
            isNeedShowWait = false;
        }
        if (isNeedShowWait)
        {
            DialogRootController.instance.ShowDialog(DialogType.BuyWait);
        }
    }

    private bool isAutoBuyMonth = false;
    public void DoMonthSuccess()
    {
        CostInfo monthCost = DynamicSpreeController.instance.GetMonthData().costInfo;
        if (!isDebug)
        {
            TalkingDataAnalytics.CurrencySuccess(monthOrderId);
        }
        Interface.CheckMonthSpree(isAutoBuyMonth,(success) =>
        {
            if (isNeedShowWait)
            {
                DialogRootController.instance.CloseDialog();
            }
        });
        
    }

    public void DoFail()
    {
        if (isNeedShowWait)
        {
            DialogRootController.instance.CloseDialog();
        }
        if (isAutoBuyMonth)
            return;
        DialogRootController.instance.ShowDialog(DialogType.BuyFail);
    }
	
    public void DoCancel()
    {
        if (isNeedShowWait)
        {
            DialogRootController.instance.CloseDialog();
        }
        if (isAutoBuyMonth)
            return;
        DialogRootController.instance.ShowDialog(DialogType.BuyFail);
    }
	
	public void DoQuery()
    {
        Interface.QueryOrder(orderId,!isNeedShowWait,(code)=>
            {
                if(code == 10000)
                {
                    DoSuccess();
                }
                else
                {
                    DoFail();
                }
            }); 
    }

    public void DoExit()
    {
        DialogRootController.instance.ShowDialog(DialogType.Exit);
    }

    public bool isGetCity = false;
    public void DoGetCity(string cityid)
    {
        isGetCity = true;
        string[] results = cityid.Split('@');
        UserAllInfo.allInfo.provinceId = Convert.ToInt32(results[0]);
        UserAllInfo.allInfo.cityId = Convert.ToInt32(results[1]);

        if(ClientLogin.instance.isGetLoginData)
        {
            Debug.LogError("already login  login now");
            ClientLogin.instance.GetSpreeInfo();
        }
    }

	#region 平台相关的接口(该条下贴代码为开发商添加)

    /// <summary>
    /// 基8屏蔽
    /// </summary>
    /// <returns>
    /// The mask muityplayer.
    /// </returns>
    public static bool isMaskMuityplayer()
    {
        bool _isMask = true;

        try
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.mogoomobile.billing.BillingManager"))
            {
                _isMask = jc.CallStatic<int>("isMaskMuityplayer") == 1;
            }
        }
        catch(Exception ex)
        {
            Debug.Log(ex.Message);
            throw;
        }

        return _isMask;
    }  
	
    public static void ReviewGame()
    {
        //调起评论接口

        using (AndroidJavaClass jc = new AndroidJavaClass("com.mogoomobile.billing.BillingManager"))
        {
            jc.CallStatic("reviewGame");
        };
    }

    private static AndroidJavaClass _JClass;
    public static int MoreGameClientControl()
    {
        int _control = 1;
        try
        {
            _control = _JClass.CallStatic<int>("MoreGameClientControl");
        }catch(Exception ex)
        {
            Debug.Log(ex.Message);
        }

        return _control;
    }

    public static void MoreGame()
    {

        using (AndroidJavaClass jc = new AndroidJavaClass("com.mogoomobile.billing.BillingManager"))
        {
            jc.CallStatic("moreGame");
        };
    }

    public static void ShowAds()
    {
    }
    //退出游戏调起广告与退出游戏
    public static void ExitGame()
    {
        Debug.LogError("退出界面.....");
        ShowAd(6);
        using (AndroidJavaClass jc = new AndroidJavaClass("com.mogoomobile.billing.BillingManager"))
        {
            jc.CallStatic("exitGame");
        };
    }

    public static string UID()
    {
        string _uid = SystemInfo.deviceUniqueIdentifier;
        using (AndroidJavaClass jc = new AndroidJavaClass("com.mogoomobile.billing.BillingManager"))
        {
            _uid = jc.CallStatic<string>("getUID");
        };

        return _uid;
    }

    public static int ChannelId()
    {
        int _channelId = 5;
        using (AndroidJavaClass jc = new AndroidJavaClass("com.mogoomobile.billing.BillingManager"))
        {
            _channelId = jc.CallStatic<int>("channelId");
        };

        return _channelId;
    }

    public static int VersionId()
    {
        int _versionId = 42;
        using(AndroidJavaClass jc = new AndroidJavaClass("com.mogoomobile.billing.BillingManager"))
        {
            _versionId = jc.CallStatic<int>("versionId");
        };
        return _versionId;
    }

    public static int CityId()
    {
        int _cityId = 999999;
        using (AndroidJavaClass jc = new AndroidJavaClass("com.mogoomobile.billing.BillingManager"))
        {
            _cityId = jc.CallStatic<int>("cityId");
        };

        return _cityId;
    }

    public static int ProvinceId()
    {
        int _provinceId = 999998;
        using (AndroidJavaClass jc = new AndroidJavaClass("com.mogoomobile.billing.BillingManager"))
        {
            _provinceId = jc.CallStatic<int>("provinceId");
        };

        return _provinceId;
    }

    public static int NetworkID()
    {
        int _netWorkId = 1;
        using (AndroidJavaClass jc = new AndroidJavaClass("com.mogoomobile.billing.BillingManager"))
        {
            _netWorkId = jc.CallStatic<int>("networkID");
        };
        return _netWorkId;
    }

    public static void ThirdLogin()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.mogoomobile.billing.BillingManager"))
        {
            jc.CallStatic("thirdLogin");
        };
    }

    public static void ThirdLogout()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.mogoomobile.billing.BillingManager"))
        {
            jc.CallStatic("thirdLogout");
        };
    }

    public static bool isThirdLogin()
    {
        bool _isLogin = false;
        using (AndroidJavaClass jc = new AndroidJavaClass("com.mogoomobile.billing.BillingManager"))
        {
            _isLogin = jc.CallStatic<bool>("isThirdLogin");
        };
        return _isLogin;
    }

    public static bool AboutTxt()
    {
        bool result = true;
        using (AndroidJavaClass jc = new AndroidJavaClass("com.mogoomobile.billing.BillingManager"))
        {
            result = jc.CallStatic<bool>("AboutTxt");
        };
        return result;
    }

    public static bool IsShowAbout()
    {
        bool result = true;
        using (AndroidJavaClass jc = new AndroidJavaClass("com.mogoomobile.billing.BillingManager"))
        {
            result = jc.CallStatic<bool>("IsShowAbout");
        };
        return result;
    }

    public static bool IsShowVersion()
    {
        bool result = true;
        using (AndroidJavaClass jc = new AndroidJavaClass("com.mogoomobile.billing.BillingManager"))
        {
            result = jc.CallStatic<bool>("IsShowVersion");
        };
        return result;
    }

    public static void IsComing()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.mogoomobile.billing.BillingManager"))
        {
            jc.CallStatic("IsComing","LoginResult");
        };
        return;
    }

    public void LoginResult(string result)
    {
        Debug.Log("LoginResult result:" + result);

        if (result.Equals("1"))
        {
            ClientLogin.instance.logoController.EnterMenuScene();
        }
    }
    //集成的视频积分墙接口

    //区分以哪种方式跳转调用视频
    private static int showVideoAdsPos = 0;
    public static bool isShowVideoAds()
    {
        bool _isShow = false;
        using (AndroidJavaClass jc = new AndroidJavaClass("com.mogoomobile.billing.BillingManager"))
        {
            _isShow = jc.CallStatic<bool>("isShowVideoAds");
        }; 
        return _isShow;
    }
	
	public static bool hasVideoAdsCache()
    {
        bool _isCache = false;
        using (AndroidJavaClass jc = new AndroidJavaClass("com.mogoomobile.billing.BillingManager"))
        {
            _isCache = jc.CallStatic<bool>("hasVideoAdsCache");
        }; 
        return _isCache;
    }

    public static void ShowVideoAds(int pos = 0)
    {
        showVideoAdsPos = pos;

        using (AndroidJavaClass jc = new AndroidJavaClass("com.mogoomobile.billing.BillingManager"))
        {
            jc.CallStatic("showVideoAds");
        };
    }
	
	public void DoViewVideoAds()
    {
        Debug.Log("Billing Do View Video Ads");
        switch(showVideoAdsPos)
        {
            case 0:
                PlayExeMessage.instance.ReceiveDoubleGold();
                break;
            case 1:
                GetFreeDiamondButton.instance.GetFree();
                break;
        }
    }

    public static void ShowInterAds()
    {
    }

    public static void ShowBannerAds()
    {
    }

    public static void HideBannerAds()
    {
    }

    public static bool isMoreGame()
    {
        bool _isMore = false;

#if UNITY_EDITOR
        _isMore = UI.FunctionSwitchController.instance.IsShowMoreGame;
#else
        _isMore = UI.FunctionSwitchController.instance.IsShowMoreGame;
#endif
        return _isMore;
    }

    public static bool isReviewGame()
    {
        bool _isReview = false;
#if UNITY_EDITOR
        _isReview = UI.FunctionSwitchController.instance.IsShowReview;
#else
        _isReview = UI.FunctionSwitchController.instance.IsShowReview;
#endif
        return _isReview;
    }

    public static bool isExchangeSpree()
    {
        bool _isExchange = false;
#if UNITY_EDITOR
        _isExchange = UI.FunctionSwitchController.instance.IsShowExchange;
#else
        _isExchange = UI.FunctionSwitchController.instance.IsShowExchange;
#endif
        return _isExchange;
    }

    public static bool isMuteGame()
    {
        bool _isMute = false;
        using (AndroidJavaClass jc = new AndroidJavaClass("com.mogoomobile.billing.BillingManager"))
        {
            _isMute = jc.CallStatic<bool>("isMuteGame");
        };

        return _isMute;
    }

	public static bool MuteGame()
	{
        bool _isMuteGame = false;
        using (AndroidJavaClass jc = new AndroidJavaClass("com.mogoomobile.billing.BillingManager"))
        {
            _isMuteGame = jc.CallStatic<bool>("muteGame");
        };

        return _isMuteGame;
	}

    public static string VersionCode()
    {
        string _versionCode = "v1.01";
        using (AndroidJavaClass jc = new AndroidJavaClass("com.mogoomobile.billing.BillingManager"))
        {
            _versionCode = jc.CallStatic<string>("versionCode");
        };

        return _versionCode;
    }

    public static string TitleName()
    {
        string _title = "王者极速摩托";
        using (AndroidJavaClass jc = new AndroidJavaClass("com.mogoomobile.billing.BillingManager"))
        {
            _title = jc.CallStatic<string>("titleName");
        };

        return _title;
    }

    public static bool isNetworkConnected()
    {
        bool _isNetworkConnected = true;
        using (AndroidJavaClass jc = new AndroidJavaClass("com.mogoomobile.billing.BillingManager"))
        {
            _isNetworkConnected = jc.CallStatic<bool>("isNetworkConnected");
        };

        return _isNetworkConnected;
    }

    public static string TalkingDataAppID()
    {
        string _appID = "YOUR_TALKINGDATA_APP_ID";
        using (AndroidJavaClass jc = new AndroidJavaClass("com.mogoomobile.billing.BillingManager"))
        {
            _appID = jc.CallStatic<string>("getTalkingDataAppID");
        };

        return _appID;
    }

    public static string TalkingDataChannelID()
    {
        string _channelID = "AppStore";
        using (AndroidJavaClass jc = new AndroidJavaClass("com.mogoomobile.billing.BillingManager"))
        {
            _channelID = jc.CallStatic<string>("getTalkingDataChannelID");
        };

        return _channelID;
    }

    public static void SetLogEnable(bool enable)
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.mogoomobile.billing.BillingManager"))
        {
            jc.CallStatic("setLogEnable",enable);
        };
    }

    /// <summary>
    /// 3D Touch
    /// </summary>
    /// <returns>
    /// The touch index.
    /// </returns>
	public static int Get3DTouchIndex()
	{
		return 0;
	}

    public void InitWeRec()
    {
    }

    public void ShowWeRec()
    {
    }

    public void EntryWeRecUI()
    {
    }

    public void ExitWeRecUI()
    {
    }

    void Destory()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.mogoomobile.billing.BillingManager"))
        {
            jc.CallStatic("destroy");
        };
    }

	public void SetServiceURL(string url)
	{
        Interface.url = url;
	}

    //广告集成
    /*
	PERSON_ROLE = "1", 新人物解锁广告位.
	SPREE_OPEN = "2",  新礼包开箱.
	GAME_OVER = "3", 	游戏成绩结算.
	MENU_EXIT = "4",  主菜单退出.
	GAME_EXIT = "5",  游戏内退出.
	TASK_ACTIVITY = "6",  任务奇满足并激活.
	TASK_RESULT = "7",  任务奇阶段任务完成.
	
	*/
    //老接口(兼容华为与OPPO)
    public static void ShowAd(int Num)
    {
        if(Tutorial)
        {

            using (AndroidJavaClass jc = new AndroidJavaClass("com.mogoomobile.billing.BillingManager"))
            {
                 Debug.LogError("调用广告方法.........."+Num);
                jc.CallStatic("ShowAd", Num);
            }; 
        }else
        {
            Debug.LogError("没过新手.....");
            using (AndroidJavaClass jc = new AndroidJavaClass("com.mogoomobile.billing.BillingManager"))
            {
                Debug.LogError("调用广告方法.........."+Num);
                jc.CallStatic("ShowAd", Num);
            }; 
        }
    }
    //新接口调用广告方法
    public static void ShowAds(AdTypeLocation type)
    {
        if (Tutorial)
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.mogoomobile.billing.BillingManager"))
            {
                Debug.LogError("调用广告方法.........." + type);
                jc.CallStatic("ShowAd", (int)type);
            }; 
        }
        else
        {
            Debug.LogError("没过新手.....");
            using (AndroidJavaClass jc = new AndroidJavaClass("com.mogoomobile.billing.BillingManager"))
            {
                Debug.LogError("调用广告方法.........." + type);
                jc.CallStatic("ShowAd", (int)type);
            }; 
        }
    }

#endregion
}
