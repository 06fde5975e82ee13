// Stand-in for the NGUI UI kit: widgets hold their values; there is no drawing.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    [System.Serializable]
    public class AnchorPoint
    {
        public Transform target;
        public float relative;
        public float absolute;

        public void Set(float relative, float absolute)
        {
            this.relative = relative;
            this.absolute = absolute;
        }

        // The edge in the widget's parent space: the target's rect is centred on its position, or on 0 when it is the parent.
        public float Edge(UIWidget widget, bool horizontal)
        {
            UIWidget other = target.GetComponent<UIWidget>();
            float size = other == null ? 0f : (horizontal ? other.width : other.height);
            Vector3 centre = target == widget.transform.parent ? Vector3.zero : target.localPosition;
            return (horizontal ? centre.x : centre.y) + (relative - 0.5f) * size + absolute;
        }
    }

    /// <summary>
    /// Width and height are plain fields in this stub, so nothing keeps them at a minimum size. In
    /// NGUI they are properties whose setters raise a value below minWidth or minHeight to that
    /// minimum.
    /// </summary>
    public int width = 100;
    public int height = 100;
    public int depth;
    public Color color = Color.white;
    public AnchorPoint leftAnchor = new AnchorPoint();
    public AnchorPoint rightAnchor = new AnchorPoint();
    public AnchorPoint bottomAnchor = new AnchorPoint();
    public AnchorPoint topAnchor = new AnchorPoint();

    public float alpha
    {
        get { return color.a; }
        set { color.a = value; }
    }

    public void SetAnchor(GameObject go, int left, int bottom, int right, int top)
    {
        leftAnchor.target = rightAnchor.target = bottomAnchor.target = topAnchor.target = go.transform;
        leftAnchor.Set(0f, left);
        bottomAnchor.Set(0f, bottom);
        rightAnchor.Set(1f, right);
        topAnchor.Set(1f, top);
        UpdateAnchors();
    }

    // Sizes and places the widget on each axis whose two anchors have a target.
    public void UpdateAnchors()
    {
        Vector3 position = transform.localPosition;
        if (leftAnchor.target != null && rightAnchor.target != null)
        {
            float left = leftAnchor.Edge(this, true);
            float right = rightAnchor.Edge(this, true);
            width = Mathf.RoundToInt(right - left);
            position.x = (left + right) / 2f;
        }
        if (bottomAnchor.target != null && topAnchor.target != null)
        {
            float bottom = bottomAnchor.Edge(this, false);
            float top = topAnchor.Edge(this, false);
            height = Mathf.RoundToInt(top - bottom);
            position.y = (bottom + top) / 2f;
        }
        transform.localPosition = position;
    }
}

public class UILabel : UIWidget
{
    public string text = "";
    public int fontSize = 20;
}

public class UISprite : UIWidget
{
    public string spriteName;
    public float fillAmount = 1f;
}

public class UITexture : UIWidget
{
    public Texture mainTexture;
}
