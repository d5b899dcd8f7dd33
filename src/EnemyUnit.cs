using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pooled enemy ship. It flies along its heading and is recycled once it leaves the screen; a boss
/// stops near the top and stays.
/// </summary>
public class EnemyUnit : Unit
{
	public static List<Unit> allActive { get; set; } = new List<Unit>();
	public Squad squad;
	public BossPattern bossPattern;
	private bool summonBoss;

	public void DeployAsNormal(Vector2 position, EnemyPattern pattern, bool isElite, bool summonBoss, bool isRival)
	{
		this.isElite = isElite;
		this.summonBoss = summonBoss;
		bossPattern = null;
		if (isRival)
		{
			CopyStats(ProfileController.Rival.stats);
		}
		else
		{
			SetStatsForLevel(isElite ? 8f : 1f, 1f);
		}
		Launch(position, pattern.ToString(), isElite ? 60f : 100f);
	}

	public void DeployAsRival()
	{
		DeployAsNormal(new Vector2(0, 340), EnemyPattern.Standard, false, false, true);
	}

	public void DeployAsBoss(BossPattern pattern)
	{
		isElite = false;
		summonBoss = false;
		bossPattern = pattern;
		SetStatsForLevel(20f * pattern.lifeFactor, pattern.armorFactor);
		Launch(new Vector2(0, 400), pattern.bossImageName, 60f);
		SetTargetDirection(Mathf.PI, true);
	}

	public void SetTargetDirection(float direction, bool instant)
	{
		targetTravelDirection = direction;
		if (instant)
		{
			travelDirection = faceDirection = direction;
		}
	}

	/// <summary>
	/// Life and armor grow with the sector level, as the cargo ship's do.
	/// </summary>
	private void SetStatsForLevel(float lifeFactor, float armorFactor)
	{
		float levelFactor = Stats.NGVForLevel(ProfileController.SectorLevel);
		stats.damage = 5f + levelFactor;
		stats.life = (1f + 20f * Stats.EnemyDifficultyFactor(0.6f, ProfileController.SectorLevel) * levelFactor) * lifeFactor;
		stats.armor = (1f + 0.65f * levelFactor) * armorFactor;
		stats.Calibrate();
	}

	private void Launch(Vector2 position, string imageName, float maxSpeed)
	{
		x = position.x;
		y = position.y;
		this.maxSpeed = speed = maxSpeed;
		GetComponent<tk2dSprite>().SetSprite(imageName);
		Deploy();
		AddTimer(Fly);
	}

	private void Fly()
	{
		if (travelDirection != targetTravelDirection)
		{
			travelDirection = ConvergeAngleTo(travelDirection, targetTravelDirection, 0.05f, 0.01f);
		}
		faceDirection = travelDirection;
		if (bossPattern != null && y < 150)
		{
			speed = 0;
		}
		Run();
		if (y < -350 || x < -450 || x > 450)
		{
			Deactivate();
		}
	}

	/// <summary>
	/// A summoning elite brings the sector boss; the boss's death wins the sector.
	/// </summary>
	protected override void Explode()
	{
		if (summonBoss)
		{
			GameController.Singleton.DeploySectorBoss();
		}
		if (bossPattern != null)
		{
			WaveController.EndGame();
		}
		base.Explode();
	}

	protected override void OnActivate()
	{
		if (!allActive.Contains(this))
		{
			allActive.Add(this);
		}
		base.OnActivate();
	}

	protected override void OnDeactivate()
	{
		allActive.Remove(this);
		base.OnDeactivate();
	}
}
