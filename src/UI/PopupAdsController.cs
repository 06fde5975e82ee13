using System;
using System.Collections.Generic;
using UI;
using UnityEngine;

/// <summary>
/// The popup ads: the ads the ad service gives (here listed in the data file) with their images from Resources; an ad
/// of a bundle shows in place of the bundle's dialog, and a touch on the shown ad buys that bundle.
/// </summary>
public class PopupAdsController : MonoBehaviour
{
    public static PopupAdsController instance;

    public static event Action OnImageLoaded;

    public List<PopupAds> ads = new List<PopupAds>();

    [HideInInspector]
    public PopupAds currentAd;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        foreach (PopupAds ad in ads)
        {
            ad.texture = Resources.Load(ad.imageName) as Texture;
            ad.loaded = ad.texture != null;
        }
        if (OnImageLoaded != null)
        {
            OnImageLoaded();
        }
    }

    /// <summary>
    /// The loaded ad of that type, position and id, or null.
    /// </summary>
    public PopupAds GetAd(PopupAdsType type, PopupAdsPos pos, string id)
    {
        foreach (PopupAds ad in ads)
        {
            if (ad.loaded && ad.type == type && ad.pos == pos && ad.id == id)
            {
                return ad;
            }
        }
        return null;
    }

    public void BuyCurrentAd()
    {
        DynamicSpreeController.instance.TryBuySpree(DynamicSpreeController.instance.GetSpreeDataById(int.Parse(currentAd.id)));
    }

    public List<PopupAds> GetAdsList(PopupAdsPos pos)
    {
        List<PopupAds> list = new List<PopupAds>();
        foreach (PopupAds ad in ads)
        {
            if (ad.pos == pos)
            {
                list.Add(ad);
            }
        }
        return list;
    }
}
