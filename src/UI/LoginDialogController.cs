/*
 * Drives the login dialog. On show it picks a prompt from GameData.isAutoLogin. Login rejects
 * blank input, then stores the account and the password hashed by StringEncryption.GetMd5_16 in
 * the shared user info, and hands off to AccountLoginController.
 */
using UnityEngine;

namespace UI{
	public class LoginDialogController : MonoBehaviour {
		public UIInput Account;
		public UIInput Password;
		public UILabel TipsLabel;

		//自动登录时再显示登录框，说明账号或密码被拒
		void OnEnable() {
			TipsLabel.text = GameData.isAutoLogin ? "邮箱账号或密码错误，请重新输入！" : "请输入邮箱账号和密码登录！";
		}
		//登录账号，成功后自动登录
		public void Login() {
			if(UIInfo.IsStringEmpty(Account.value) || UIInfo.IsStringEmpty(Password.value)) {
				TipsLabel.text = "邮箱账号或密码不能为空！";
				return;
			}
			UserAllInfo.allInfo.account = Account.value;
			UserAllInfo.allInfo.password = StringEncryption.GetMd5_16(Password.value);
			// Because this flag is set before trying, a rejected login that brings the dialog back
			// makes OnEnable show the wrong-password message.
			GameData.isAutoLogin = true;
			AccountLoginController.instance.TryLogin();
		}
	}
}
