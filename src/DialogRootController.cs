using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One dialog: its type and the objects shown while it is open.
/// </summary>
[Serializable]
public class DialogInfo
{
	public DialogType type;
	public GameObject[] objects;
}

/// <summary>
/// Shows dialogs over the menus as a stack: the last one shown is closed first. The background mask is shown while
/// any dialog is open, and GameData.isShowDialog follows it.
/// </summary>
public class DialogRootController : MonoBehaviour
{
	public static DialogRootController instance;

	public GameObject background;
	public DialogInfo[] dialogs;

	private List<DialogType> stack = new List<DialogType>();

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Shows or hides the background; hiding it closes every dialog.
	/// </summary>
	public void Show(bool isShow)
	{
		if (!isShow)
		{
			foreach (DialogInfo dialog in dialogs)
			{
				SetDialogActive(dialog.type, false);
			}
			stack.Clear();
		}
		background.SetActive(isShow);
		GameData.isShowDialog = isShow;
	}

	/// <summary>
	/// A dialog that is already open moves to the top and opens again, so its OnEnable reads the new state.
	/// </summary>
	public void ShowDialog(DialogType type)
	{
		if (stack.Remove(type))
		{
			SetDialogActive(type, false);
		}
		Show(true);
		stack.Add(type);
		SetDialogActive(type, true);
	}

	public void CloseDialog()
	{
		if (stack.Count == 0)
		{
			return;
		}
		SetDialogActive(stack[stack.Count - 1], false);
		stack.RemoveAt(stack.Count - 1);
		if (stack.Count == 0)
		{
			Show(false);
		}
	}

	public void Clear()
	{
		Show(false);
	}

	private void SetDialogActive(DialogType type, bool isActive)
	{
		foreach (DialogInfo dialog in dialogs)
		{
			if (dialog.type == type)
			{
				foreach (GameObject go in dialog.objects)
				{
					go.SetActive(isActive);
				}
			}
		}
	}
}
