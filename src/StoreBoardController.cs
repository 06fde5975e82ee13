/*
 * Opens the store menu and selects one of its four tabs by setting exactly one toggle to true.
 * Init publishes the static instance, and enabling the board asks the spree controller to show
 * point index 6.
 */
using UnityEngine;

public class StoreBoardController : MonoBehaviour {
	public static StoreBoardController instance;

	public UIToggle[] toggles;

	public void Init() {
		instance = this;
	}

	void OnEnable()
	{
		UI.DynamicSpreeController.instance.ShowSpreeByPointIndex(6, 0);
	}

	private void ShowStore() {
		MenuRootController.instance.ShowMenu(MenuType.STORE);
	}

	/// <summary>
	/// toggles needs at least four entries. These methods use index 0 for diamonds, 1 for gold by
	/// money, 2 for gold and 3 for the spree tab.
	/// </summary>
	public void ShowGold() {
		ShowStore();
		toggles[0].value = false;
		toggles[1].value = false;
		toggles[2].value = true;
		toggles[3].value = false;
	}

	public void ShowGoldByMoney()
	{
		ShowStore();
		toggles[0].value = false;
		toggles[1].value = true;
		toggles[2].value = false;
		toggles[3].value = false;
	}

	public void ShowDiamond() {
		ShowStore();
		toggles[0].value = true;
		toggles[1].value = false;
		toggles[2].value = false;
		toggles[3].value = false;
	}

	public void ShowSpree()
	{
		ShowStore();
		toggles[0].value = false;
		toggles[1].value = false;
		toggles[2].value = false;
		toggles[3].value = true;
	}
}
