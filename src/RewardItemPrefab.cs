using UnityEngine;

/// <summary>
/// One reward row of a competition's details: icon, condition, reward and the two backgrounds
/// tinted when the condition is met.
/// </summary>
public class RewardItemPrefab : MonoBehaviour
{
	public UISprite rewardIcon;
	public UILabel basicRequirement;
	public UILabel basicRequirementText;
	public UILabel reward;
	public UILabel detailRequirement;
	public UISprite[] background;
}
