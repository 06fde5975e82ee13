/*
 * Hides all login popups and then starts the client login.
 */
using UnityEngine;

namespace UI{
	public class BindingSuccessDialog : MonoBehaviour {
		public void Login() {
			AccountLoginController.instance.SetAllDisable();
			Client.ClientLogin.instance.Login();
		}
	}
}
