// Stand-in for the iTween animation library: each tween is a component on its object that moves, scales,
// shakes or counts a value linearly each frame, then sends its "oncomplete" message.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    private string type;
    private Hashtable args;
    private float time = 1f;
    private float elapsed;
    private Vector3 from;
    private Vector3 to;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            hash[args[i]] = args[i + 1];
        }
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Launch(target, args, "move");
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Launch(target, args, "scale");
    }

    public static void ValueTo(GameObject target, Hashtable args)
    {
        Launch(target, args, "value");
    }

    public static void ShakeScale(GameObject target, Hashtable args)
    {
        Launch(target, args, "shakescale");
    }

    public static void ShakeRotation(GameObject target, Hashtable args)
    {
        Launch(target, args, "shakerotation");
    }

    // Stops every tween in the scene where it stands.
    public static void Stop()
    {
        foreach (iTween tween in FindObjectsOfType(typeof(iTween)))
        {
            tween.Finish();
        }
    }

    // A new tween replaces a running one of the same kind on the object; value tweens run side by side.
    private static void Launch(GameObject target, Hashtable args, string type)
    {
        foreach (iTween old in target.GetComponents<iTween>())
        {
            if (old.type == type && type != "value")
            {
                old.Finish();
            }
        }
        iTween tween = target.AddComponent<iTween>();
        tween.type = type;
        tween.args = args;
        if (args.Contains("time"))
        {
            tween.time = System.Convert.ToSingle(args["time"]);
        }
    }

    void Start()
    {
        bool local = true.Equals(args["islocal"]);
        if (type == "move")
        {
            from = local ? transform.localPosition : transform.position;
        }
        else if (type == "value")
        {
            from = new Vector3(System.Convert.ToSingle(args["from"]), 0f, 0f);
            to = new Vector3(System.Convert.ToSingle(args["to"]), 0f, 0f);
            return;
        }
        else
        {
            from = type == "shakerotation" ? transform.localEulerAngles : transform.localScale;
        }
        // Moves and scales go to the axes given; shakes take them as their amounts.
        Vector3 start = type.StartsWith("shake") ? Vector3.zero : from;
        to = new Vector3(Axis("x", start.x), Axis("y", start.y), Axis("z", start.z));
    }

    private float Axis(string key, float current)
    {
        return args.Contains(key) ? System.Convert.ToSingle(args[key]) : current;
    }

    void Update()
    {
        elapsed += true.Equals(args["ignoretimescale"]) ? Time.unscaledDeltaTime : Time.deltaTime;
        float t = time > 0f ? Mathf.Clamp01(elapsed / time) : 1f;
        Vector3 value = Vector3.Lerp(from, to, t);
        if (type.StartsWith("shake"))
        {
            // A shake swings randomly by up to its amounts, less as it runs out, and ends where it began.
            value = from + (t < 1f ? new Vector3(Random.Range(-1f, 1f) * to.x, Random.Range(-1f, 1f) * to.y, Random.Range(-1f, 1f) * to.z) * (1f - t) : Vector3.zero);
        }
        switch (type)
        {
            case "move":
                if (true.Equals(args["islocal"]))
                {
                    transform.localPosition = value;
                }
                else
                {
                    transform.position = value;
                }
                break;
            case "scale":
            case "shakescale":
                transform.localScale = value;
                break;
            case "shakerotation":
                transform.localEulerAngles = value;
                break;
            case "value":
                // The scripts count ints: rounded on the way, exact at the end.
                gameObject.SendMessage((string)args["onupdate"], t < 1f ? Mathf.RoundToInt(value.x) : System.Convert.ToInt32(args["to"]));
                break;
        }
        if (t < 1f)
        {
            return;
        }
        if ("pingpong".Equals(("" + args["looptype"]).ToLower()))
        {
            Vector3 swap = from;
            from = to;
            to = swap;
            elapsed = 0f;
            return;
        }
        Finish();
        if (args.Contains("oncomplete"))
        {
            GameObject target = args.Contains("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
            target.SendMessage((string)args["oncomplete"]);
        }
    }

    private void Finish()
    {
        enabled = false;
        Destroy(this);
    }
}
