using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Deploys a group of enemies in formation at the top of the screen, on the approachDir side
/// (1 right, -1 left), heading down.
/// </summary>
public class Squad : MonoBehaviour
{
	public void Deploy(SquadManeuver maneuver, SquadFormation.Type formation, int size, List<EnemyPattern> unitPatterns, int approachDir, bool isElite = false, bool summonBoss = false, bool spawnRival = false)
	{
		// A crossing squad drifts toward the other side as it descends.
		float heading = Mathf.PI;
		if (maneuver == SquadManeuver.CROSS)
		{
			heading += approachDir * 0.35f;
		}
		for (int i = 0; i < size; i++)
		{
			float offset = i - (size - 1) * 0.5f;
			Vector2 position = new Vector2(approachDir * 160 + offset * 50, 340);
			if (formation == SquadFormation.Type.Wedge)
			{
				// The leader flies in front, the wings trail above it.
				position.y += (offset < 0 ? -offset : offset) * 40;
			}
			EnemyUnit unit = KJActivePool.GetNewOf<EnemyUnit>("EnemyUnit");
			unit.DeployAsNormal(position, unitPatterns[i % unitPatterns.Count], isElite, summonBoss && i == 0, spawnRival);
			unit.SetTargetDirection(heading, true);
			unit.squad = this;
		}
		// Waves stop while an elite is out; this resumes them once no elite is left.
		if (isElite)
		{
			KJTime.Add(WaveController.ResumeWhenElitesCleared, 0.5f, 0);
		}
	}
}
