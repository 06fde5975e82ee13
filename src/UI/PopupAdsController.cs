// Stand-in for the popup-ad service: the ads are listed in the scene's data and their images come
// from Resources; nothing is downloaded. With no ads listed, GetAd finds none and bundles show.
using System;
using System.Collections.Generic;
using UnityEngine;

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
