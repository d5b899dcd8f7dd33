using UnityEngine;

/// <summary>
/// The player's ship (and the ally's). It collects the pickups that reach it.
/// </summary>
public class PlayerUnit : Unit
{
	/// <summary>
	/// Power of each reactor colour, indexed by Collectable.Type (Yellow, Pink, Blue, Green).
	/// </summary>
	public int[] reactorPower = new int[4];

	public void DeployAsPlayer(Vector2 position, Stats finalStats)
	{
		x = position.x;
		y = position.y;
		CopyStats(finalStats);
		Deploy();
	}

	public void CollectGem()
	{
		ProfileController.Gems++;
	}

	public void CollectCargo()
	{
		ProfileController.hasCollectedCargo = true;
	}

	public void GainReactor(Collectable.Type type)
	{
		// A medic pickup refills life instead.
		if (type == Collectable.Type.Medic)
		{
			stats.Calibrate();
		}
		else
		{
			reactorPower[(int)type]++;
		}
	}
}
