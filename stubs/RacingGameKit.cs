// Stand-in for the racing kit (an outside Unity asset, not rebuilt): plain, with no physics. Each racer's own scripts
// move it; the kit measures how far every racer has come and when it has run the laps, counts the player's laps of
// RaceLength, ranks the racers and, once the player has run the level's laps, sets the level's result, has the menu
// book it and shows the end board.
using System;
using System.Collections;
using UnityEngine;

namespace RacingGameKit
{
	/// <summary>
	/// A racer (RacerIndex 0 is the player); gives its name label its target.
	/// </summary>
	public class Racer_Register : MonoBehaviour
	{
		public int RacerIndex;
		public UI.NickNameLabel nickName;

		[NonSerialized]
		public float RacerDistance;
		// The race's clock when this racer had run the laps; 0 before.
		[NonSerialized]
		public float RacerTime;

		Vector3 lastPosition;

		void Awake()
		{
			lastPosition = transform.position;
			nickName.target = this;
			nickName.index = RacerIndex;
		}

		void Update()
		{
			RacerDistance += Vector3.Distance(transform.position, lastPosition);
			lastPosition = transform.position;
			Race_Manager race = GameStaticData.myRaceManager;
			if (RacerTime == 0 && RacerDistance >= race.RaceLength * race.lapTotal)
			{
				RacerTime = GameData.selectedLevel.CurrentTime;
			}
		}
	}

	/// <summary>
	/// The race: its state and clock, the player's lap and rank, the finish and the result.
	/// </summary>
	public class Race_Manager : MonoBehaviour
	{
		public float RaceLength = 1000;
		public GameObject endBoard;

		[NonSerialized]
		public RaceState raceState;
		[NonSerialized]
		public float pauseTime;
		[NonSerialized]
		public bool isPrewarm = true;
		[NonSerialized]
		public int lapNow = 1;
		[NonSerialized]
		public int lapTotal;

		float startTime;

		void Awake()
		{
			GameStaticData.raceManager = GameStaticData.myRaceManager = this;
			lapTotal = GameData.selectedLevel.lapCount;
			endBoard.SetActive(false);
		}

		public void StartRace()
		{
			raceState = RaceState.Started;
			isPrewarm = GameData.selectedLevel.isPrewarm = false;
			startTime = Time.time;
		}

		void Update()
		{
			if (raceState != RaceState.Started || GameStaticData.pauseController.activatePause)
			{
				return;
			}
			LevelData level = GameData.selectedLevel;
			float distance = GameStaticData.playerDetail.RacerDistance;
			level.CurrentTime = Time.time - startTime - pauseTime;
			lapNow = level.CurrentLap = Mathf.Min(lapTotal, 1 + (int)(distance / RaceLength));
			level.CurrentRank = 1;
			foreach (Racer_Register racer in FindObjectsOfType<Racer_Register>())
			{
				if (racer.RacerDistance > distance)
				{
					level.CurrentRank++;
				}
			}
			if (distance >= RaceLength * lapTotal)
			{
				Finish(level.CurrentRank);
			}
		}

		/// <summary>
		/// Ends the race with the player at this place (a fence level places by time), books it and shows the end board.
		/// </summary>
		public void Finish(int rank)
		{
			if (raceState != RaceState.Started)
			{
				return;
			}
			raceState = RaceState.Finished;
			LevelData level = GameData.selectedLevel;
			level.OverTime = level.CurrentTime;
			level.OverRank = rank;
			level.isFail = level.GetRank(level.OverTime) > 3;
			PlayExeMessage.instance.GameOver();
			endBoard.SetActive(true);
		}
	}

	/// <summary>
	/// The start: counts the level's CountDownTime down a second at a time, then starts the race.
	/// </summary>
	public class RacePrepare : MonoBehaviour
	{
		void Awake()
		{
			GameStaticData.racePrepare = this;
		}

		public void StartRace()
		{
			StartCoroutine(CountDown());
		}

		IEnumerator CountDown()
		{
			for (; GameData.selectedLevel.CountDownTime > 0; GameData.selectedLevel.CountDownTime--)
			{
				yield return new WaitForSeconds(1);
			}
			GameStaticData.myRaceManager.StartRace();
		}
	}

	/// <summary>
	/// While activatePause is set the race stands still: no racer moves and the clock stops.
	/// </summary>
	public class PauseController : MonoBehaviour
	{
		public bool activatePause;

		void Awake()
		{
			GameStaticData.pauseController = GameStaticData.gameDestoryController = this;
		}
	}
}
