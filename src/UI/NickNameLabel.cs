/*
 * Floats a racer's name above their vehicle in multiplayer races, facing the camera and scaled by
 * distance; in other levels the text is hidden.
 */
using UnityEngine;

namespace UI {
	public class NickNameLabel : MonoBehaviour
	{
		
		public TextMesh nameText;
		
		[System.NonSerialized]
		public RacingGameKit.Racer_Register target;
		[System.NonSerialized]
		public int index = -1;
		
		void Start()
		{
			switch( GameData.selectedLevel.levelType )
			{
			case LevelType.MultiplayerClassic:
			case LevelType.MultiplayerKnockout:
				// Index 0 gets a fixed self label, and other racers get their stored nickname.
				if (index == 0)
					nameText.text = "我";
				else
					nameText.text = GameData.MuityplayerInfos[index].Nickname;
				break;
				
			default:
				nameText.gameObject.SetActive( false );
				break;
			}
		}
		
		void Update()
		{
			if (Camera.main == null)
				return;
			
			// The label is moved only while the race has started.
			if (GameStaticData.myRaceManager.raceState != RaceState.Started)
				return;
			
			transform.position = target.transform.position + Vector3.up;
			transform.LookAt(Camera.main.transform);
			
			float distance = Vector3.Distance(transform.position, Camera.main.transform.position);
			// Scale grows with distance from the camera: 75 units gives 0.5, and 150 or more gives
			// 1.
			float scale = Mathf.Clamp(distance / 150f, 0, 1);
			
			transform.SetUniformLocalScale(scale);
		}
	}
}
