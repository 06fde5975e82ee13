// Stand-in for the NGUI UI kit: input, toggle and slider hold their values; there is no drawing.
using UnityEngine;

public class UIInput : MonoBehaviour
{
    public UILabel label;
    private string mValue = "";

    public string value
    {
        get { return mValue; }
        set
        {
            mValue = value;
            if (label != null)
            {
                label.text = value;
            }
        }
    }
}

public class UIToggle : MonoBehaviour
{
    public bool value;
}

public class UISlider : MonoBehaviour
{
    public float value;
}
