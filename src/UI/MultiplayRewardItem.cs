/*
 * Holds the name label, icon sprite and count label for one reward row that EndGame fills.
 */
using UnityEngine;

namespace UI {
	public class MultiplayRewardItem : MonoBehaviour
	{
		public UILabel Name;
		public UISprite Icon;
		public UILabel Count;
	}
}
