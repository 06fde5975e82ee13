using UnityEngine;

/// <summary>
/// The dialog that shows a popup ad's image.
/// </summary>
public class PopupAdsDialog : MonoBehaviour
{
    public static PopupAdsDialog Instance;

    public UITexture texAd;

    void Awake()
    {
        Instance = this;
    }

    public void ShowAd(PopupAds ad)
    {
        PopupAdsController.instance.currentAd = ad;
        texAd.mainTexture = ad.texture;
    }
}
