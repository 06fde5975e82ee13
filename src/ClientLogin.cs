using UnityEngine;
using System.Collections;
using Newtonsoft.Json.Linq;

namespace Client {
	/// <summary>
	/// Logs the player in to the game server, then enters the menu scene and hands the server's
	/// bundle list to DynamicSpreeController once that scene is there. It stays across scene loads
	/// so that BillingManager can ask for the bundles again later, and with it the login dialogs, hidden once in.
	/// </summary>
	public class ClientLogin : MonoBehaviour {
		public static ClientLogin instance;
		
		public UI.LogoController logoController;
		
		[HideInInspector]
		public bool isGetLoginData;
		
		void Awake() {
			instance = this;
			DontDestroyOnLoad(gameObject);
		}
		
		public void Login() {
			Interface.Login(delegate(int code) {
				switch(code) {
					case 10000:
						isGetLoginData = true;
						UI.AccountLoginController.instance.SetAllDisable();
						logoController.EnterMenuScene();
						StartCoroutine(GetSpreeInfoInMenu());
						break;
					case 10019:
						UI.AccountLoginController.instance.ShowBlockTip();
						break;
					default:
						UI.AccountLoginController.instance.ShowNoConnectTip();
						break;
				}
			});
		}
		
		IEnumerator GetSpreeInfoInMenu() {
			yield return GameData.asyncMenuScene;
			GetSpreeInfo();
		}
		
		public void GetSpreeInfo() {
			Interface.GetSpreeInfo(delegate(bool ondone, JObject data) {
				if(ondone) {
					UI.DynamicSpreeController.instance.UpdateSpreeData(data["spree"]);
					UI.DynamicSpreeController.instance.UpdateSpreeShowInfo(data["show"] as JArray);
				}
			});
		}
	}
}
