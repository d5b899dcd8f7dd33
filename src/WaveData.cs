using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// What one wave deploys: maneuver, formation, size and the enemy patterns its units cycle through.
/// </summary>
public class WaveData
{
	public enum Mode
	{
		REWARD,
		LIGHT,
		MEDIUM,
		HEAVY
	}

	public SquadManeuver maneuver;
	public SquadFormation.Type formation;
	public int size;
	public List<EnemyPattern> unitPatterns = new List<EnemyPattern>();
	private bool seeded;

	/// <summary>
	/// difficulty is 0 to 3; a squad has 2 to 2+difficulty units, an elite squad one. Seeded draws
	/// come from KJDice's list, so a sector repeats its waves.
	/// </summary>
	public void Calibrate(float difficulty, bool isElite, bool seeded, bool bossSquad)
	{
		this.seeded = seeded;
		maneuver = Range(0, 2) == 0 ? SquadManeuver.STRAIGHT : SquadManeuver.CROSS;
		formation = Range(0, 2) == 0 ? SquadFormation.Type.Line : SquadFormation.Type.Wedge;
		size = isElite ? 1 : 2 + Range(0, (int)difficulty + 1);
		unitPatterns = new List<EnemyPattern>();
		if (isElite)
		{
			unitPatterns.Add(WaveController.TestElite ? WaveController.TestElitePattern : EnemyPattern.Elite_RedLaser2);
		}
		else if (WaveController.TestEnemy)
		{
			unitPatterns.Add(WaveController.TestEnemyPattern);
		}
		else if (bossSquad)
		{
			unitPatterns.Add(EnemyPattern.SwirlGreen);
		}
		else
		{
			unitPatterns.Add(EnemyPattern.Standard);
			if (difficulty >= 2)
			{
				unitPatterns.Add(EnemyPattern.SwirlGreen);
			}
		}
	}

	/// <summary>
	/// Modes rise through a chunk: LIGHT, MEDIUM, then HEAVY for the rest.
	/// </summary>
	public List<WaveData.Mode> GetWavePatternForCount(int count)
	{
		List<WaveData.Mode> modes = new List<WaveData.Mode>();
		for (int i = 0; i < count; i++)
		{
			modes.Add((WaveData.Mode)KJMath.Cap(i + 1, 1, 3));
		}
		return modes;
	}

	public void OverridePatterns(EnemyPattern pattern)
	{
		unitPatterns = new List<EnemyPattern> { pattern };
	}

	private int Range(int min, int max)
	{
		return seeded ? KJDice.SeededRange(min, max) : Random.Range(min, max);
	}
}
