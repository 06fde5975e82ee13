using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One menu of the UI root: its type and the objects shown while it is the current menu.
/// </summary>
[Serializable]
public class MenuInfo
{
	public MenuType type;
	public GameObject[] objects;
}

/// <summary>
/// Shows one menu at a time. The objects of the old menu are hidden before those of the new one are shown, so an object
/// shared by both (the top bar) runs its OnEnable again with the new current type.
/// </summary>
public class MenuRootController : MonoBehaviour
{
	public static MenuRootController instance;

	public MenuInfo[] menus;
	public StoreBoardController storeBoard;
	public DiamondBuyQueue diamondBuyQueue;

	private MenuType current = MenuType.MAIN;
	private List<MenuType> history = new List<MenuType>();

	/// <summary>
	/// The store board and the diamond confirm queue sit on menus and dialogs that start hidden; they are started
	/// here, with the menus, so that their instances are there before they are first shown.
	/// </summary>
	void Awake()
	{
		instance = this;
		storeBoard.Init();
		diamondBuyQueue.Init();
	}

	/// <summary>
	/// The device's back key on the main menu, with no dialog open, asks the channel to exit the game.
	/// </summary>
	void Update()
	{
		if (GameInput.GetBackKeyDown() && current == MenuType.MAIN && !GameData.isShowDialog)
		{
			BillingManager.ExitGame();
		}
	}

	public MenuType currentType()
	{
		return current;
	}

	/// <summary>
	/// Shows the main menu with an empty history.
	/// </summary>
	public void Show()
	{
		Clear();
		SetMenuActive(current, true);
	}

	public void ShowMenu(MenuType type)
	{
		history.Add(current);
		SetMenuActive(current, false);
		current = type;
		SetMenuActive(current, true);
	}

	/// <summary>
	/// Leaves the current menu for the one before it; with isShow false the previous menu stays hidden, so that a
	/// ShowMenu can follow from it.
	/// </summary>
	public void BackMenu(bool isShow)
	{
		if (history.Count == 0)
		{
			return;
		}
		SetMenuActive(current, false);
		current = history[history.Count - 1];
		history.RemoveAt(history.Count - 1);
		if (isShow)
		{
			SetMenuActive(current, true);
		}
	}

	/// <summary>
	/// Changes the current type without showing or hiding anything.
	/// </summary>
	public void ChangeCurrentType(MenuType type)
	{
		current = type;
	}

	/// <summary>
	/// Hides the current menu and forgets the history; the main menu becomes the current type.
	/// </summary>
	public void ClearMenu()
	{
		SetMenuActive(current, false);
		history.Clear();
		current = MenuType.MAIN;
	}

	/// <summary>
	/// Hides every menu.
	/// </summary>
	public void Clear()
	{
		foreach (MenuInfo menu in menus)
		{
			SetMenuActive(menu.type, false);
		}
		history.Clear();
		current = MenuType.MAIN;
	}

	private void SetMenuActive(MenuType type, bool isActive)
	{
		foreach (MenuInfo menu in menus)
		{
			if (menu.type == type)
			{
				foreach (GameObject go in menu.objects)
				{
					go.SetActive(isActive);
				}
			}
		}
	}
}
