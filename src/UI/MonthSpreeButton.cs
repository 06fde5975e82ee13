/*
 * On click, sets DynamicSpreeController's currentSpree to its month data before opening the
 * dynamic spree dialog.
 */
using UnityEngine;

namespace UI
{
	public class MonthSpreeButton : MonoBehaviour
	{
		void Start()
		{
		}

		public void OnClick()
		{
			DynamicSpreeController.instance.currentSpree = DynamicSpreeController.instance.GetMonthData();
			DialogRootController.instance.ShowDialog(DialogType.DynamicSpree);
			Debug.LogError("这里....11");
		}
	}
}
