/*
 * Passes the click straight to BillingManager.MoreGame with no checks.
 */
using UnityEngine;

namespace UI
{
	public class MoreButton : MonoBehaviour
	{
		void OnClick()
		{
			BillingManager.MoreGame();//点击more按钮，显示信息
		}
	}
}
