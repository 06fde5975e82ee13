using System.Collections.Generic;

/// <summary>
/// The racers knocked out of a knockout race, in order. The race ends when the player is out (placed behind those
/// still racing) or is the last one left (first).
/// </summary>
public class EliminateRank
{
	static EliminateRank instance;

	public List<MotorInput> racers = new List<MotorInput>();

	public static EliminateRank Instance()
	{
		if (instance == null)
		{
			instance = new EliminateRank();
		}
		return instance;
	}

	/// <summary>
	/// isByHit: the racer was knocked out by a weapon hit, the only way out in this race.
	/// </summary>
	public void EliminateThis(MotorInput racer, bool isByHit)
	{
		racers.Add(racer);
		racer.gameObject.SetActive(false);
		int left = GameStaticData.ais.Count + 1 - racers.Count;
		if (racer.isPlayer)
		{
			GameStaticData.myRaceManager.Finish(left + 1);
		}
		else if (left == 1)
		{
			GameStaticData.myRaceManager.Finish(1);
		}
	}
}
