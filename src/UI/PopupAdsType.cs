/// <summary>
/// What a popup ad advertises; its id names the thing (for a bundle, the bundle id).
/// </summary>
public enum PopupAdsType
{
    Spree
}
