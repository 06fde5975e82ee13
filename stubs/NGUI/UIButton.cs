// Stand-in for the NGUI UI kit: a button runs its onClick delegates when clicked while enabled; there is no drawing.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
    public string normalSprite;
    public List<EventDelegate> onClick = new List<EventDelegate>();
    private bool mIsEnabled = true;

    // A disabled button takes no clicks.
    public bool isEnabled
    {
        get { return enabled && mIsEnabled; }
        set { mIsEnabled = value; }
    }

    void OnClick()
    {
        if (isEnabled)
        {
            for (int i = 0; i < onClick.Count; i++)
            {
                onClick[i].Execute();
            }
        }
    }
}

// A call set in the inspector: the public method named methodName on the target behaviour, with the values of
// parameters (NGUI's EventDelegate parameters) converted to its argument types.
[System.Serializable]
public class EventDelegate
{
    public MonoBehaviour target;
    public string methodName;
    public string[] parameters = new string[0];

    public void Execute()
    {
        if (target != null)
        {
            System.Reflection.MethodInfo method = System.Array.Find(target.GetType().GetMethods(), m => m.Name == methodName && m.GetParameters().Length == parameters.Length);
            method.Invoke(target, System.Array.ConvertAll(method.GetParameters(), p => p.ParameterType.IsEnum ? System.Enum.Parse(p.ParameterType, parameters[p.Position])
                : System.Convert.ChangeType(parameters[p.Position], p.ParameterType, System.Globalization.CultureInfo.InvariantCulture)));
        }
    }
}
