// Stand-in for the NGUI UI kit's helpers: children, layers and one-shot sounds.
using UnityEngine;

public static class NGUITools
{
    // A copy of the prefab under parent, at its origin, scale 1, on the parent's layer.
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = (GameObject)Object.Instantiate(prefab);
        go.transform.parent = parent.transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        go.layer = parent.layer;
        return go;
    }

    public static void SetLayer(GameObject go, int layer)
    {
        go.layer = layer;
        for (int i = 0; i < go.transform.childCount; i++)
        {
            SetLayer(go.transform.GetChild(i).gameObject, layer);
        }
    }

    // Plays the clip through an AudioSource on the scene's listener; nothing is heard while the listener is off.
    public static void PlaySound(AudioClip clip)
    {
        AudioListener listener = (AudioListener)Object.FindObjectOfType(typeof(AudioListener));
        if (clip == null || listener == null || !listener.enabled || !listener.gameObject.activeInHierarchy)
        {
            return;
        }
        AudioSource source = listener.GetComponent<AudioSource>();
        if (source == null)
        {
            source = listener.gameObject.AddComponent<AudioSource>();
        }
        source.PlayOneShot(clip);
    }
}
