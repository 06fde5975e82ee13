// Stand-ins for the camera image effects and small engine add-ons: plain behaviours that hold the values the scripts set; nothing is rendered.
using UnityEngine;

public class CC_RadialBlur : MonoBehaviour
{
    public float amount;
}

public class SimpleLuminance : MonoBehaviour
{
    public float saturation = 1f;
}

public class GlassBroken : MonoBehaviour
{
}

public class TweensReplay : MonoBehaviour
{
}
