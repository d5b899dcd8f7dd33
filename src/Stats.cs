/// <summary>
/// A unit's stats, and the level scales of the game.
/// </summary>
public class Stats
{
	public float damage;
	public float life;
	public float armor;
	public float lifePoints;

	/// <summary>
	/// Refills lifePoints to the full life.
	/// </summary>
	public void Calibrate()
	{
		lifePoints = life;
	}

	/// <summary>
	/// The value of one unit of stats at this level: 10 at level 1, growing with the level.
	/// </summary>
	public static float NGVForLevel(float level)
	{
		return 10f * level;
	}

	/// <summary>
	/// 1 at level 1, rising by factor each level.
	/// </summary>
	public static float EnemyDifficultyFactor(float factor, float level)
	{
		return 1f + factor * (level - 1f);
	}

	/// <summary>
	/// Gem cost of a box: 20 a level, so above 100 from level 6.
	/// </summary>
	public static float BoxCostForLevel(float level)
	{
		return 20f * level;
	}
}
