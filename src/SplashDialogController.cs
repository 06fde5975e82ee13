using UnityEngine;
using System;

/// <summary>
/// The version splash of the login screen: shows the version code for showTime seconds, hides
/// itself, then runs the action it was given.
/// </summary>
public class SplashDialogController : MonoBehaviour 
{
	public UILabel labVersion;
	public float showTime = 2f;
	
	private Action onDone;
	
	public void OnShow(Action onDone)
	{
		this.onDone = onDone;
		labVersion.text = BillingManager.VersionCode();
		gameObject.SetActive(true);
		Invoke("Hide", showTime);
	}
	
	void Hide()
	{
		gameObject.SetActive(false);
		onDone();
	}
}
