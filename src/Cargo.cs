/*
 * Runs a cargo enemy that appears at x = ±350, y = -20 on a random side, starts on a sideways
 * heading and turns slowly toward zero, and is removed once y passes 400. Deploy sets position and
 * level-scaled life and armor, then starts the Run timer; tutorial 17 is queued at the same time.
 * When destroyed, Explode drops gems, one random reactor collectable and, if cargo has not been
 * collected yet and none is out now, one cargo collectable. Activation and deactivation keep the
 * unit listed in EnemyUnit.allActive.
 */
using System.Collections.Generic;
using UnityEngine;

public class Cargo : Unit
{
	private float lifemod = 100f;
	private float armormod = 1.75f;
	/// <summary>
	/// These static fields are shared by every instance and each spawn overwrites them, so they
	/// only hold the most recently spawned collectable.
	/// </summary>
	private static GameObject collectableObject;
	private static Collectable collectable;
	private bool isLeftSpawn = true;
	private static List<Cargo> _allActive;
	private tk2dSpriteAnimator _spriteAnimator;

	public static List<Cargo> allActive
	{
		get
		{
			if (Cargo._allActive == null)
			{
				Cargo._allActive = new List<Cargo>();
			}
			return Cargo._allActive;
		}
	}

	private tk2dSpriteAnimator spriteAnimator
	{
		get
		{
			if (this._spriteAnimator == null)
			{
				this._spriteAnimator = base.GetComponent<tk2dSpriteAnimator>();
			}
			return this._spriteAnimator;
		}
	}

	public void TutorialDelay()
	{
		TutorialData.Deploy(17, null);
	}

	public void Deploy()
	{
		// Queues tutorial 17 through KJTime with a 5 second argument; in TutorialData that entry
		// has story 22 and condition None, so it shows unless it is already completed.
		KJTime.Add(new KJTime.TimeDelegate(this.TutorialDelay), 5f, 1);
		this.isLeftSpawn = KJDice.Roll(50);
		float spawnX = 350f;
		if (this.isLeftSpawn)
		{
			// The left side mirrors the spawn point to x = -350.
			spawnX *= -1f;
		}
		Vector3 spawnPoint = new Vector3(spawnX, -20f);
		this.x = spawnPoint.x;
		this.y = spawnPoint.y;
		base.transform.position = new Vector3(spawnPoint.x, spawnPoint.y, 0f);
		float levelFactor = Stats.NGVForLevel(ProfileController.SectorLevel);
		// Life scales with both the difficulty factor and the level factor on top of a base of 1,
		// while armor below uses only the level factor. For example, a level factor of 1 gives
		// armor 1 + 1.75 * 0.65 = 2.1375.
		this.stats.life = 1f + this.lifemod * 1f * Stats.EnemyDifficultyFactor(0.6f, ProfileController.SectorLevel) * levelFactor;
		this.stats.armor = 1f + this.armormod * 0.65f * levelFactor;
		this.stats.Calibrate();
		base.Deploy();
		// Set after base.Deploy, so any maxSpeed that base.Deploy assigned is replaced.
		this.maxSpeed = 25f;
		if (this.isLeftSpawn)
		{
			// Each side starts at ±π/2 with the opposite sign, and Run moves both headings toward
			// zero.
			this.targetTravelDirection = Mathf.PI * 0.5f;
		}
		else
		{
			this.targetTravelDirection = -Mathf.PI * 0.5f;
		}
		this.travelDirection = (this.faceDirection = this.targetTravelDirection);
		this.AddTimer(new KJTime.TimeDelegate(this.Run));
	}

	private void Run()
	{
		if (!base.IsStunned)
		{
			Vector2 drift = new Vector2(0f, -50f);
			if (this.isLeftSpawn)
			{
				if (this.targetTravelDirection > 0f)
				{
					// At 0.0012 per tick it takes about 1309 ticks to go from π/2 to 0, and it
					// stops once the value is at or just past zero.
					this.targetTravelDirection -= 0.0012f;
				}
			}
			else if (this.targetTravelDirection < 0f)
			{
				this.targetTravelDirection += 0.0012f;
			}
			if (this.travelDirection != this.targetTravelDirection)
			{
				this.travelDirection = base.ConvergeAngleTo(this.travelDirection, this.targetTravelDirection, 0.05f, 0.01f);
			}
			// The drift vector has length 50, so this asks for 100 and the cap makes the speed
			// equal maxSpeed, which is 25 after Deploy.
			this.speed = KJMath.Cap(drift.magnitude * 2f, 0f, this.maxSpeed);
		}
		// This runs even when stunned, so facing still follows the current heading and base.Run
		// still executes.
		this.faceDirection = this.travelDirection;
		base.Run();
		// Leaving past y = 400 deactivates the unit without Explode, so nothing drops.
		if (this.y > 400f)
		{
			this.Deactivate();
		}
	}

	public override void TakeHit(float damage = 25f, Entity.DamageType damageType = Entity.DamageType.Physical, bool isCrit = false, bool ignoreArmor = false)
	{
		if (this.buffAcid.IsActive)
		{
			// Acid adds its power as flat damage, so a 25 hit with acid power 10 passes 35 to
			// TakeDamage.
			damage += this.buffAcid.power;
		}
		this.TakeDamage(damage, damageType, isCrit, ignoreArmor, false);
	}

	protected override void Explode()
	{
		// Position is read back from the transform so every drop and the explosion appear where
		// the unit is drawn.
		this.x = base.transform.position.x;
		this.y = base.transform.position.y;
		this.stats.lifePoints = 0f;
		this.isCritical = false;
		// Timers are removed so Run stops moving the unit before the drops spawn.
		this.RemoveAllTimers();
		this.TerminateEffects();
		this.SpwanGem();
		this.SpawnReactor();
		// Collectable.Deploy sets CargoSpawned and Collectable.OnDeactivate clears it, so this
		// path never adds a second cargo while one is still out.
		if (!ProfileController.hasCollectedCargo && !Collectable.CargoSpawned)
		{
			this.SpawnCargo();
		}
		EffectController.StandardExplosionAt(new Vector3(this.x, this.y, -5f), string.Empty);
		this.Deactivate();
	}

	private void SpawnCargo()
	{
		Cargo.collectableObject = KJActivePool.GetNew("Collectable");
		Cargo.collectable = Cargo.collectableObject.GetComponent<Collectable>();
		Cargo.collectable.Deploy(Collectable.Type.Cargo, this.x + UnityEngine.Random.Range(-20f, 20f), this.y + UnityEngine.Random.Range(-20f, 20f), false);
	}

	private void SpwanGem()
	{
		// Integer division adds one gem per five sectors, and Range(6, 12) on ints yields 6 to 11.
		// The loop below runs gemCount + 1 times, so SectorId 12 gives 8 to 13 and therefore 9 to
		// 14 gems.
		int gemCount = ProfileController.SectorId / 5 + UnityEngine.Random.Range(6, 12);
		if (gemCount > 30)
		{
			gemCount = 30;
		}
		for (int i = 0; i <= gemCount; i++)
		{
			Cargo.collectableObject = KJActivePool.GetNew("Collectable");
			Cargo.collectable = Cargo.collectableObject.GetComponent<Collectable>();
			// Passing false leaves gems with their random drifting motion instead of FixMovement.
			Cargo.collectable.Deploy(Collectable.Type.Gem, this.x + UnityEngine.Random.Range(-20f, 20f), this.y + UnityEngine.Random.Range(-20f, 20f), false);
		}
	}

	private void SpawnReactor()
	{
		Collectable reactor = KJActivePool.GetNewOf<Collectable>("Collectable");
		Collectable.Type type;
		float value = UnityEngine.Random.value;
		// Random.value falls into four equal bands: above 0.75 is Green, above 0.5 Pink, above
		// 0.25 Blue, and otherwise Yellow.
		if (value > 0.75f)
		{
			type = Collectable.Type.Green;
		}
		else
		{
			if (value > 0.5f)
			{
				type = Collectable.Type.Pink;
			}
			else
			{
				if (value > 0.25f)
				{
					type = Collectable.Type.Blue;
				}
				else
				{
					type = Collectable.Type.Yellow;
				}
			}
		}
		// The true flag only takes effect for gems inside Collectable.Deploy, so reactors keep
		// their random motion.
		reactor.Deploy(type, base.transform.position.x, this.y, true);
	}

	protected override void OnActivate()
	{
		// The Contains check keeps a reactivated pooled unit from being listed twice.
		if (!EnemyUnit.allActive.Contains(this))
		{
			EnemyUnit.allActive.Add(this);
		}
		base.OnActivate();
	}

	protected override void OnDeactivate()
	{
		EnemyUnit.allActive.Remove(this);
		base.OnDeactivate();
	}
}
