// Stand-in for the NGUI UI kit's tweens: TweenAlpha fades a widget's alpha, ignoring the time scale as NGUI does.
using UnityEngine;

public class TweenAlpha : MonoBehaviour
{
    public float from = 1f;
    public float to = 1f;
    public float duration = 1f;
    private float factor;

    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        TweenAlpha tween = go.GetComponent<TweenAlpha>();
        if (tween == null)
        {
            tween = go.AddComponent<TweenAlpha>();
        }
        UIWidget widget = go.GetComponent<UIWidget>();
        tween.from = widget != null ? widget.alpha : 1f;
        tween.to = alpha;
        tween.duration = duration;
        tween.factor = 0f;
        tween.enabled = true;
        return tween;
    }

    void Update()
    {
        factor = duration > 0f ? Mathf.Clamp01(factor + Time.unscaledDeltaTime / duration) : 1f;
        UIWidget widget = GetComponent<UIWidget>();
        if (widget != null)
        {
            widget.alpha = Mathf.Lerp(from, to, factor);
        }
        if (factor >= 1f)
        {
            enabled = false;
        }
    }
}

/// <summary>
/// Empty in this stub, so nothing scales, unlike NGUI's TweenScale, which tweens local scale.
/// </summary>
public class TweenScale : MonoBehaviour
{
}
