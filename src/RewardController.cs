using UnityEngine;

public class RewardController
{
	/// <summary>
	/// Drops count gems from near the top of the screen.
	/// </summary>
	public static void SpawnRewards(int rewardType, bool fixMovement, int count, float airTime)
	{
		for (int i = 0; i < count; i++)
		{
			Collectable gem = KJActivePool.GetNewOf<Collectable>("Collectable");
			gem.Deploy(Collectable.Type.Gem, Random.Range(-200f, 200f), 260f, fixMovement);
		}
	}
}
