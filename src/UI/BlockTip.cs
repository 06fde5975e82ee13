/*
 * Sets the blocked-user tip label to strAndroid when the object starts.
 */
using UnityEngine;

namespace UI{
	public class BlockTip : MonoBehaviour {
		public UILabel labTip;
		public string striOS;
		public string strAndroid;
		
		void Start () {
			labTip.text = strAndroid;
		}
	}
}
