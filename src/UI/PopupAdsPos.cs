/// <summary>
/// Where a popup ad is shown.
/// </summary>
public enum PopupAdsPos
{
    PopupDialog,
    Multiplay
}
