/// <summary>
/// Ad positions of the channel SDK's ShowAd (BillingManager.ShowAds), numbered as its list.
/// </summary>
public enum AdTypeLocation
{
    PERSON_ROLE = 1,
    SPREE_OPEN = 2,
    GAME_OVER = 3,
    MENU_EXIT = 4,
    GAME_EXIT = 5,
    TASK_ACTIVITY = 6,
    TASK_RESULT = 7
}
