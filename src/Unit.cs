using UnityEngine;

/// <summary>
/// A ship in combat. x and y hold its position, moved by speed along travelDirection (0 is up, x by
/// sin, y by cos) and applied to the object by Run.
/// </summary>
public class Unit : KJBehavior
{
	public static bool canExplode = true;
	protected float x;
	protected float y;
	protected float speed;
	protected float maxSpeed;
	protected float travelDirection;
	protected float targetTravelDirection;
	protected float faceDirection;
	protected bool isCritical;
	public bool isElite;
	protected Stats stats = new Stats();
	protected Buff buffAcid = new Buff();

	public bool IsAlive { get; set; }
	protected bool IsStunned { get; set; }

	/// <summary>
	/// Resets the per-use state of a pooled unit and places it at x, y. Stats are set before.
	/// </summary>
	protected void Deploy()
	{
		IsAlive = true;
		IsStunned = false;
		isCritical = false;
		buffAcid.IsActive = false;
		transform.position = new Vector3(x, y, transform.position.z);
	}

	protected void CopyStats(Stats source)
	{
		stats.damage = source.damage;
		stats.life = source.life;
		stats.armor = source.armor;
		stats.Calibrate();
	}

	protected void Run()
	{
		x += Mathf.Sin(travelDirection) * speed * DeltaTime;
		y += Mathf.Cos(travelDirection) * speed * DeltaTime;
		transform.position = new Vector3(x, y, transform.position.z);
	}

	/// <summary>
	/// Turns current toward target by rate of the gap, the short way round; within snap it arrives.
	/// </summary>
	protected float ConvergeAngleTo(float current, float target, float rate, float snap)
	{
		float gap = target - current;
		while (gap > Mathf.PI)
		{
			gap -= 2 * Mathf.PI;
		}
		while (gap < -Mathf.PI)
		{
			gap += 2 * Mathf.PI;
		}
		if (gap < snap && gap > -snap)
		{
			return target;
		}
		return current + gap * rate;
	}

	protected void TerminateEffects()
	{
		buffAcid.IsActive = false;
	}

	/// <summary>
	/// Armor cuts the damage by armor/(100+armor) unless ignored. At 0 life points the unit explodes.
	/// </summary>
	public void TakeDamage(float damage, Entity.DamageType damageType, bool isCrit, bool ignoreArmor, bool flag)
	{
		if (!IsAlive)
		{
			return;
		}
		if (!ignoreArmor)
		{
			damage *= 100f / (100f + stats.armor);
		}
		isCritical = isCrit;
		stats.lifePoints -= damage;
		if (stats.lifePoints <= 0)
		{
			IsAlive = false;
			Explode();
		}
	}

	public virtual void TakeHit(float damage = 25f, Entity.DamageType damageType = Entity.DamageType.Physical, bool isCrit = false, bool ignoreArmor = false)
	{
		TakeDamage(damage, damageType, isCrit, ignoreArmor, false);
	}

	/// <summary>
	/// Pushes the unit along direction; power 1 moves it 30 units.
	/// </summary>
	public void ExternalBlast(float direction, float power)
	{
		x += Mathf.Sin(direction) * power * 30f;
		y += Mathf.Cos(direction) * power * 30f;
		transform.position = new Vector3(x, y, transform.position.z);
	}

	protected virtual void Explode()
	{
		EffectController.StandardExplosionAt(transform.position);
		Deactivate();
	}
}
