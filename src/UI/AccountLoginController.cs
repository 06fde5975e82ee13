/*
 * Drives the login flow at startup and owns every login popup. Start can show the splash dialog
 * first, then loads the saved login data into UserAllInfo.allInfo. It then hands off to
 * third-party login or calls TryLogin. The Interface callbacks choose a popup from the result
 * code, or save the login info and call Client.ClientLogin to log in. Each Show method hides the
 * other popups through SetAllDisable before turning its own on. Other dialogs reach this object
 * through the static instance that Awake sets.
 */
using UnityEngine;
using System;

namespace UI{
	public class AccountLoginController : MonoBehaviour {
		/// <summary>
		/// Set in Awake, so it refers to whichever instance woke most recently.
		/// </summary>
		public static AccountLoginController instance;
		#region 登陆弹出框
		public GameObject BackGround;//登陆弹出对话框背景
		public GameObject Loading;//正在加载中
		public GameObject NoConnectTip;//无法链接到服务器
		public GameObject FirstEnterGameTip;//初次进入游戏网络无连接
		public GameObject LoginDialog;//登陆对话框
		public GameObject BindingDialog;//绑定对话框
		public GameObject BindingSuccessDialog;//绑定成功对话框
		public GameObject BindingCancelDialog;//绑定取消对话框
		public GameObject RegistDialog;//注册对话框
		public GameObject RegistSuccessDialog;//注册成功对话框
		public GameObject ForgetPasswordDialog;//密码找回对话框
		public GameObject BlockTip;//被封停用户提示
		public GameObject BindingAccountTip;//绑定账号提示
		public GameObject ProgressBar;//进度条
		public SplashDialogController SplashDialog;//引导
		#endregion
		
		/// <summary>
		/// Dialogs set this while a request is running so that repeated taps are ignored;
		/// startLogin clears it.
		/// </summary>
		public bool isRequseting;//正在请求网络
		/// <summary>
		/// Makes the repeat-login dialog appear only once; Logout clears it.
		/// </summary>
		private bool isRepeatLogin;

		void Awake() {
			instance = this;
		}

		void Start() {
			// Wrapped in a delegate so it can be passed to SplashDialog.OnShow as a callback, or
			// run straight away when no splash is needed.
			Action startLogin = delegate {
				isRequseting = false;
				LoadLoginInfo();
				if (BillingManager.isThirdLogin()) {
					ShowLoading(false);
					BillingManager.ThirdLogin();
				} else {
					TryLogin();
				}
			};
			if (BillingManager.IsShowVersion()) {
				SplashDialog.OnShow(startLogin);
			} else {
				startLogin();
			}
		}

		public void ThirdLogin(string uid) {
			// Code -1 logs in when the network is up and logs out of the third party when it is
			// down; 10003 also logs in, and 10019 shows the block tip. Any other code changes
			// nothing.
			Interface.ThirdLogin(UserAllInfo.allInfo.channelId, uid, delegate(int code) {
				switch (code) {
					case -1:
						if (!Interface.isNetworkConnected()) {
							BillingManager.ThirdLogout();
						} else {
							instance.SetLoginInfo();
							Client.ClientLogin.instance.Login();
						}
						break;
					case 10003:
						instance.SetLoginInfo();
						Client.ClientLogin.instance.Login();
						break;
					case 10019:
						ShowBlockTip();
						break;
				}
			});
		}

		#region 登陆
		/// <summary>
		/// 加载登陆信息
		/// </summary>
		void LoadLoginInfo() {
			// The username comes from the stored UID if there is one, else from
			// BillingManager.UID(), else from the device identifier.
			UserAllInfo.allInfo.username = CommonUtil.GetDataString("UserAllDataUID", string.Empty);
			if(string.IsNullOrEmpty(UserAllInfo.allInfo.username)) {
				UserAllInfo.allInfo.username = BillingManager.UID();
				if(string.IsNullOrEmpty(UserAllInfo.allInfo.username)) {
					UserAllInfo.allInfo.username = SystemInfo.deviceUniqueIdentifier;
				}
			}
			// These IDs are fetched again on every start and are not saved by SetLoginInfo.
			UserAllInfo.allInfo.channelId = BillingManager.ChannelId();
			UserAllInfo.allInfo.versionId = BillingManager.VersionId();
			UserAllInfo.allInfo.cityId = BillingManager.CityId();
			UserAllInfo.allInfo.provinceId = BillingManager.ProvinceId();
			UserAllInfo.allInfo.networkId = BillingManager.NetworkID();
			UserAllInfo.allInfo.loginTime = CommonUtil.GetDataString("UserAllDataLoginTime", string.Empty);
			UserAllInfo.allInfo.account = CommonUtil.GetDataString("UserAllDataAccount", string.Empty);
			UserAllInfo.allInfo.password = CommonUtil.GetDataString("UserAllDataPassword", string.Empty);
			GameData.isAutoLogin = CommonUtil.GetDataBool("UserAllDataAutoLogin", false);
		}
		/// <summary>
		/// 保存登陆信息
		/// </summary>
		public void SetLoginInfo() {
			// Saves the auto-login flag and the username, login time, account and password
			// currently held in allInfo.
			CommonUtil.SetDataBool("UserAllDataAutoLogin", GameData.isAutoLogin);
			CommonUtil.SetDataString("UserAllDataUID", UserAllInfo.allInfo.username, true);
			CommonUtil.SetDataString("UserAllDataLoginTime", UserAllInfo.allInfo.loginTime, true);
			CommonUtil.SetDataString("UserAllDataAccount", UserAllInfo.allInfo.account, true);
			CommonUtil.SetDataString("UserAllDataPassword", UserAllInfo.allInfo.password, true);
		}
		/// <summary>
		/// 尝试登陆账号
		/// </summary>
		public void TryLogin() {
			// Four paths: no network shows a tip that depends on whether an account is saved; no
			// account checks the username; auto-login logs in with the saved account; anything
			// else shows the login dialog.
			ShowLoading(false);
			if(!Interface.isNetworkConnected()) {
				//没有网络
				if(string.IsNullOrEmpty(UserAllInfo.allInfo.account)) {
					ShowFirstEnterGameTip();
				} else {
					ShowNoConnectTip();
				}
			} else {
				//尝试重新登录
				if(string.IsNullOrEmpty(UserAllInfo.allInfo.account)) {
					Interface.CheckUsername(UserAllInfo.allInfo.username, UserAllInfo.allInfo.channelId, UserAllInfo.allInfo.versionId, delegate(int code) {
						// Code -1 logs in when the network is up. Code 10003 means the username
						// already has an account, so the binding tip is shown; every other code
						// shows the login dialog.
						if (code == -1) {
							//没有网络
							if(!Interface.isNetworkConnected()){
								ShowFirstEnterGameTip();
							}else{
								instance.SetLoginInfo();
								Client.ClientLogin.instance.Login();
							}
						} else if (code == 10003) {
							//已经存在账号
							ShowBindingAccountTip();
						} else {
							//新用户
							ShowLoginDialog();
						}
					});
				} else {
					if(GameData.isAutoLogin) {
						Interface.LoginAccount(UserAllInfo.allInfo.account, UserAllInfo.allInfo.password, delegate(int code) {
							switch(code) {
								// Code -1 is handled the same as 10003. Codes not listed leave the
								// loading view on screen.
								case -1:
								case 10003: {
									//登陆成功
									instance.SetLoginInfo();
									Client.ClientLogin.instance.Login();
								}
									break;
								case 10010:
								case 10011: {
									//密码修改而未登陆
									ShowLoginDialog();
								}
									break;
								case 10019: {
									ShowBlockTip();
								}
									break;
							}
						});
					} else {
						ShowLoginDialog();
					}
				}
			}
		}
		/// <summary>
		/// 登出账号
		/// </summary>
		public void DoLogout(){
			// A third-party login is ended through BillingManager; otherwise Logout runs.
			if (BillingManager.isThirdLogin()) {
				BillingManager.ThirdLogout();
			} else {
				Logout();
			}
		}
		/// <summary>
		/// 登出游戏账号
		/// </summary>
		public void Logout(){
			// Auto-login is turned off and saved before teardown, so the next start will not log
			// in by itself.
			GameData.isAutoLogin = false;
			CommonUtil.SetDataBool ("UserAllDataAutoLogin", GameData.isAutoLogin);
			if (DialogRootController.instance != null) {
				DialogRootController.instance.Clear();
			}
			if (MenuRootController.instance != null) {
				MenuRootController.instance.Clear();
			}
			GameData.Clear();
			//摧毁所有对象
			iTween.Stop();
			// Tweens are stopped just above, then every GameObject is destroyed and scene 0 is
			// reloaded, which restarts the game.
			foreach(GameObject go in FindObjectsOfType<GameObject>()) {
				DestroyImmediate(go);
			}
			isRepeatLogin = false;
			//重新启动游戏
			Application.LoadLevel(0);
		}
		/// <summary>
		/// 重复登陆，被迫登出
		/// </summary>
		public void RepeatLogin() {
			// Later calls return early until Logout clears isRepeatLogin. The flag is still set
			// even when no DialogRootController exists.
			if(isRepeatLogin) {
				return;
			}
			if(DialogRootController.instance != null) {
				DialogRootController.instance.ShowDialog(DialogType.RepeatLoginDialog);
			}
			isRepeatLogin = true;
		}
		/// <summary>
		/// 设置所有界面关闭
		/// </summary>
		public void SetAllDisable() {
			// ProgressBar and SplashDialog are left as they are; only HideProgressBar turns the
			// bar off.
			BackGround.SetActive(false);
			Loading.SetActive(false);
			NoConnectTip.SetActive(false);
			FirstEnterGameTip.SetActive(false);
			LoginDialog.SetActive(false);
			BindingAccountTip.SetActive(false);
			BindingDialog.SetActive(false);
			BindingSuccessDialog.SetActive(false);
			BindingCancelDialog.SetActive(false);
			RegistDialog.SetActive(false);
			RegistSuccessDialog.SetActive(false);
			ForgetPasswordDialog.SetActive(false);
			BlockTip.SetActive(false);
		}
		/// <summary>
		/// 显示正在加载
		/// </summary>
		/// <param name="isShowBar">If set to <c>true</c> is show bar.</param>
		public void ShowLoading(bool isShowBar) {
			// Shows the loading view without the dark background. The bar is only ever turned on
			// here, never off.
			SetAllDisable();
			Loading.SetActive(true);
			if(isShowBar) {
				ProgressBar.SetActive(true);
			}
		}
		/// <summary>
		/// 无法链接服务器提示框
		/// </summary>
		public void ShowNoConnectTip() {
			SetAllDisable();
			BackGround.SetActive(true);
			NoConnectTip.SetActive(true);
		}
		/// <summary>
		/// 显示第一次进入提示框
		/// </summary>
		public void ShowFirstEnterGameTip() {
			SetAllDisable();
			BackGround.SetActive(true);
			FirstEnterGameTip.SetActive(true);
		}
		/// <summary>
		/// 显示登陆对话框
		/// </summary>
		public void ShowLoginDialog() {
			Debug.LogError ("showLogDialog"); 
			SetAllDisable();
			// Under third-party login there is no own dialog, so the third-party session is ended
			// instead.
			if (BillingManager.isThirdLogin()) {
				BillingManager.ThirdLogout();
			} else {
				BackGround.SetActive(true);
				LoginDialog.SetActive(true);
			}
		}
		/// <summary>
		/// 显示绑定账号对话框
		/// </summary>
		public void ShowBindingDialog() {
			SetAllDisable();
			BackGround.SetActive(true);
			BindingDialog.SetActive(true);
		}
		/// <summary>
		/// 显示绑定账户成功对话框
		/// </summary>
		public void ShowBindingSuccessDialog() {
			SetAllDisable();
			BackGround.SetActive(true);
			BindingSuccessDialog.SetActive(true);
		}
		/// <summary>
		/// 显示绑定账户取消对话框
		/// </summary>
		public void ShowBindingCancelDialog() {
			SetAllDisable();
			BackGround.SetActive(true);
			BindingCancelDialog.SetActive(true);
		}
		/// <summary>
		/// 显示注册对话框
		/// </summary>
		public void ShowRegistDialog() {
			SetAllDisable();
			BackGround.SetActive(true);
			RegistDialog.SetActive(true);
		}
		/// <summary>
		/// 显示注册成功对话框
		/// </summary>
		public void ShowRegistSuccessDialog() {
			SetAllDisable();
			BackGround.SetActive(true);
			RegistSuccessDialog.SetActive(true);
		}
		/// <summary>
		/// 显示密码找回对话框
		/// </summary>
		public void ShowForgetPasswordDialog() {
			SetAllDisable();
			BackGround.SetActive(true);
			ForgetPasswordDialog.SetActive(true);
		}
		/// <summary>
		/// 显示被封停提示
		/// </summary>
		public void ShowBlockTip() {
			SetAllDisable();
			BackGround.SetActive(true);
			BlockTip.SetActive(true);
		}
		/// <summary>
		/// 显示绑定的账户提示，请切换账户登陆
		/// </summary>
		public void ShowBindingAccountTip() {
			SetAllDisable();
			BackGround.SetActive(true);
			BindingAccountTip.SetActive(true);
		}
		/// <summary>
		/// 隐藏进度条
		/// </summary>
		public void HideProgressBar() {
			// Does not call SetAllDisable, so any other popup that is open stays on screen.
			Loading.SetActive(false);
			ProgressBar.SetActive(false);
		}
		#endregion
	}
}
