// Stand-in for the NGUI UI kit: input, toggle and slider hold their values; there is no drawing.
using System.Collections.Generic;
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

// A touch flips a toggle; one of a group (tabs) is turned on and the others of its group off.
public class UIToggle : MonoBehaviour
{
    public int group;
    public bool value;

    void OnClick()
    {
        foreach (UIToggle toggle in FindObjectsOfType<UIToggle>())
        {
            if (group != 0 && toggle.group == group)
            {
                toggle.value = false;
            }
        }
        value = group != 0 || !value;
    }
}

// NGUI's UIToggledObjects: the objects shown while the toggle on the same object is on (kept in step each frame).
public class UIToggledObjects : MonoBehaviour
{
    public List<GameObject> activate = new List<GameObject>();

    void Update()
    {
        bool isOn = GetComponent<UIToggle>().value;
        foreach (GameObject go in activate)
        {
            if (go.activeSelf != isOn)
            {
                go.SetActive(isOn);
            }
        }
    }
}

public class UISlider : MonoBehaviour
{
    public float value;
}
