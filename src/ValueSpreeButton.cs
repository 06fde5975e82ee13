/*
 * Opens the ValueSpree dialog when the button is clicked.
 */
using UnityEngine;

public class ValueSpreeButton : MonoBehaviour 
{
	public void OnClick()
	{
		DialogRootController.instance.ShowDialog(DialogType.ValueSpree);
	}
}
