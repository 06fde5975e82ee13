using UnityEngine;

/// <summary>
/// One guide overlay of GuideShowController: the objects it shows, the buttons it lifts onto the guide layer and the
/// objects it hides meanwhile.
/// </summary>
[System.Serializable]
public class GuideContainer
{
	public GuideType type;
	public GameObject[] GuideItems;
	public GameObject[] ShowItems;
	public GameObject[] HideItems;
}
