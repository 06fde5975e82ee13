using UnityEngine;

/// <summary>
/// Top-down minimap camera that follows the player and turns with the player's heading.
/// </summary>
public class MinimapCamera : MonoBehaviour {

	GameObject player;

	// Use this for initialization
	void Start () {
		GameStaticData.miniMapCamera = this.gameObject;
	}
	
	// Update is called once per frame
	void Update () {
	
		// The player may not exist yet, so it is fetched lazily and following starts on a later
		// frame.
		if (!player) {
			player = GameStaticData.player;		
		} else {
			transform.SetPositionX(player.transform.position.x);
			transform.SetPositionZ(player.transform.position.z);
			transform.eulerAngles = new Vector3 (90, player.transform.eulerAngles.y, 0);		
		}
	}
}
