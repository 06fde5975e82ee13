using System;
using UnityEngine;

/// <summary>
/// One popup ad; texture and loaded are set when its image is loaded.
/// </summary>
[Serializable]
public class PopupAds
{
    public PopupAdsType type;
    public PopupAdsPos pos;
    public string id;
    public string imageName;
    [NonSerialized]
    public bool loaded;
    [NonSerialized]
    public Texture texture;
}
