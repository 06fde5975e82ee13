/*
 * Checks the email and password entered for account binding, sends them with the password hashed,
 * and shows the result.
 */
using UnityEngine;

namespace UI{
	public class BindingDialogController : MonoBehaviour {
		public UIInput Account;
		public UIInput Password;
		public UIInput ConfirmPassword;
		public UILabel TipsLabel;
		
		void OnEnable() {
			// The prompt is reset each time the dialog opens.
			TipsLabel.text = "为了您的数据安全，请绑定账号！";
		}
		//绑定账号、登录操作
		public void Binding(){
			// Ignores taps while another login request is still pending.
			if(AccountLoginController.instance.isRequseting) {
				return;
			}
			if(UIInfo.IsStringEmpty(Account.value) || UIInfo.IsStringEmpty(Password.value) || UIInfo.IsStringEmpty(ConfirmPassword.value)) {
				TipsLabel.text = "邮箱账号或密码不能为空！";
				return;
			} else if(!UIInfo.CheckEmail(Account.value)) {
				TipsLabel.text = "邮箱账号格式错误，请重新填写！";
				return;
			} else if(Password.value.Length < 6 || Password.value.Length > 15) {
				TipsLabel.text = "密码长度不符合要求！";
				return;
			} else if(!Password.value.Equals(ConfirmPassword.value)) {
				TipsLabel.text = "两次输入的密码不相同，请重新输入！";
				return;
			} else {
				TipsLabel.text = "正在绑定账号...";
				AccountLoginController.instance.isRequseting = true;
				// isRequseting is cleared after any result code. Code 10000 saves the current
				// login info and shows the binding success dialog.
				Interface.BindingAccount(Account.value, StringEncryption.GetMd5_16(Password.value), delegate(int code) {
					switch(code) {
						case -1: {
							AccountLoginController.instance.ShowFirstEnterGameTip();
						}
							break;
						case 10000: {
							//修改成功
							AccountLoginController.instance.SetLoginInfo();
							AccountLoginController.instance.ShowBindingSuccessDialog();
						}
							break;
						case 10003: {
							//该账号已经存在
							TipsLabel.text = "该邮箱账号已被注册，请重新输入！";
						}
							break;
					}
					AccountLoginController.instance.isRequseting = false;
				});
			}
		}
	}
}
