using UnityEngine;

/// <summary>
/// Places a minimap icon under this object at height y, turned to match its heading.
/// </summary>
public class MinimapTag : MonoBehaviour
{
	public GameObject tagTexture;
	[HideInInspector]
	public Transform tagInstance;
	public float y = -2;
	
	// Use this for initialization
	void Start ()
	{
		tagInstance = ((GameObject)Instantiate (tagTexture)).transform;	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Updated every other frame.
		if (Time.frameCount % 2 == 0) {
			tagInstance.position = new Vector3 (transform.position.x, y, transform.position.z);
			// Turned 180 degrees, which assumes the texture points the opposite way.
			tagInstance.SetLocalEulerAngleY(transform.eulerAngles.y + 180);
		}
	}
}
