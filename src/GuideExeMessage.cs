using UnityEngine;

/// <summary>
/// Where menus and the race show and close guide overlays; hands on to GuideShowController, whose stack it makes
/// ready at the start.
/// </summary>
public class GuideExeMessage : MonoBehaviour
{
	public static GuideExeMessage instance;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		GuideShowController.instance.InitGuide();
	}

	public void ShowGuide(GuideType type)
	{
		GuideShowController.instance.ShowGuide(type);
	}

	public void CloseGuide()
	{
		GuideShowController.instance.CloseGuide();
	}
}
