/*
 * Drives a world-space lap marker by switching which of four child objects is active. It checks
 * race state, the current lap, the camera's distance and the player's remaining distance, and does
 * this every fifth frame. In Knockout levels the whole object is deactivated in Start.
 */
using UnityEngine;

public class LapDisplay : MonoBehaviour {
	public GameObject lap;
	public GameObject num2;
	public GameObject num3;
	public GameObject end;

	// Use this for initialization
	void Start () {
		if (GameData.selectedLevel.levelType == LevelType.Knockout) {
			gameObject.SetActive (false);	
		}
	}
	
	// Update is called once per frame
	void Update () {
		// The check runs on one frame in five, so changes can show up to four frames late. It is
		// skipped without a main camera because the distance test below needs one.
		if (Time.frameCount % 5 != 0 || Camera.main == null) {
			return;		
		}

		if (GameStaticData.myRaceManager.raceState == RaceState.Started) {
			// Everything is hidden when the camera is over 250 units away, or when the player's
			// remaining distance is under 500. For example, 3 laps of 2000 make 6000, so at
			// RacerDistance 5600 the gap is 400 and the marker hides.
			if (Vector3.Distance (transform.position, Camera.main.transform.position) > 250 || 
				Mathf.Abs (GameStaticData.raceManager.RaceLength * GameStaticData.myRaceManager.lapTotal - GameStaticData.playerDetail.RacerDistance) < 500) {
				lap.SetActive (false);
				num2.SetActive (false);
				num3.SetActive (false);
				end.SetActive (false);
			} else {
				// The last lap is tested before the switch, so "end" wins even when lapTotal is 1
				// or 2.
				if (GameStaticData.myRaceManager.lapNow == GameStaticData.myRaceManager.lapTotal) {					
					lap.SetActive (false);
					num2.SetActive (false);
					num3.SetActive (false);
					end.SetActive (true);
					return;
				}
				
				// lapNow 1 activates num2 and lapNow 2 activates num3; any other value hides all
				// four.
				switch (GameStaticData.myRaceManager.lapNow) {
				case 1:
					lap.SetActive (true);
					num2.SetActive (true);
					num3.SetActive (false);
					end.SetActive (false);			
					break;
				case 2:
					lap.SetActive (true);
					num2.SetActive (false);
					num3.SetActive (true);
					end.SetActive (false);
					break;
				default:
					lap.SetActive (false);
					end.SetActive (false);
					num2.SetActive (false);
					num3.SetActive (false);
					break;
				}
			}
		} else {		
			lap.SetActive (false);
			num2.SetActive (false);
			num3.SetActive (false);
			end.SetActive (false);
		}
	}
}
