/*
 * Moves a pooled pickup (a gem, cargo, medic or one of four colored reactors) under drift,
 * downward drop and spin, pulls it toward the player ship when close, and grants it on contact.
 * Deploy resets all per-use state, attaches a trail emitter for non-gems, picks the sprite, and
 * starts Run plus CheckBounds, which re-aims the pickup at the origin when it strays outside ±350
 * by ±250. Run compares the squared distance to the player against pullRadius and against a fixed
 * 500 collection threshold. The static CargoSpawned flag is set when a cargo pickup deploys and
 * cleared when it deactivates.
 */
using UnityEngine;

public class Collectable : KJBehavior
{
	/// <summary>
	/// Both radii are compared with a squared distance, so 2000 is about 44.7 units and 10000 is
	/// 100 units.
	/// </summary>
	private const int reactorRadius = 2000;
	private const int standardRadius = 10000;
	private Collectable.Type type = Collectable.Type.Gem;
	public float x;
	public float y;
	public float direction;
	public float directionChange;
	public float speed;
	public float spin;
	public float rot;
	private float distanceToPlayer;
	public float yDrop = 45f;
	private int pullRadius = Collectable.standardRadius;
	private KJEmitter emitter;
	/// <summary>
	/// Shared by all instances; Cargo.Explode reads it to decide whether to drop cargo.
	/// </summary>
	public static bool CargoSpawned = false;
	private tk2dSprite _sprite;
	private tk2dSpriteAnimator _spriteAnimator;

	private tk2dSprite sprite
	{
		get
		{
			if (this._sprite == null)
			{
				this._sprite = base.GetComponent<tk2dSprite>();
			}
			return this._sprite;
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

	private void SetSprite()
	{
		// Scale is reset first because gems shrink to half scale and pooled objects are reused
		// with other types.
		this.sprite.scale = Vector3.one;
		switch (this.type)
		{
		case Collectable.Type.Yellow:
			this.spriteAnimator.Play("PowerUpYellow");
			this.emitter.SetColor(new Color(1f, 0.8f, 0.2f, 1f), new Color(1f, 0f, 0f, 1f));
			break;
		case Collectable.Type.Blue:
			this.spriteAnimator.Play("PowerUpBlue");
			this.emitter.SetColor(new Color(0.2f, 0.3f, 1f, 1f), new Color(0f, 0f, 1f, 1f));
			break;
		case Collectable.Type.Pink:
			this.spriteAnimator.Play("PowerUpPink");
			this.emitter.SetColor(new Color(1f, 0.6f, 0.8f, 1f), new Color(0.3f, 0f, 1f, 1f));
			break;
		case Collectable.Type.Green:
			this.spriteAnimator.Play("PowerUpGreen");
			this.emitter.SetColor(new Color(0.3f, 1f, 0.1f, 1f), new Color(0f, 0.6f, 0.8f, 1f));
			break;
		case Collectable.Type.Medic:
			// Medic uses a fixed sprite frame and does not touch the emitter.
			this.sprite.SetSprite("PuMedic5");
			break;
		case Collectable.Type.Gem:
			this.spriteAnimator.Play("Gem");
			this.sprite.scale = Vector3.one * 0.5f;
			break;
		case Collectable.Type.Cargo:
			// The cargo animation and trail colors change when the profile is on a secret mission.
			if (ProfileController.secretMission)
			{
				this.spriteAnimator.Play("PuCargoSecret");
				this.emitter.SetColor(new Color(1f, 0.6f, 0.1f, 1f), new Color(1f, 0f, 0f, 1f));
			}
			else
			{
				this.spriteAnimator.Play("PuCargo");
				this.emitter.SetColor(new Color(0.3f, 0.9f, 0.7f, 1f), new Color(0f, 0.2f, 1f, 1f));
			}
			break;
		}
	}

	public void Deploy(Collectable.Type type, float x, float y, bool fixMovementAsGem = true)
	{
		if (type == Collectable.Type.Cargo)
		{
			Collectable.CargoSpawned = true;
		}
		this.type = type;
		this.x = x;
		this.y = y;
		if (this.emitter != null)
		{
			// A reused object may still own its previous trail, which is ended before a new one is
			// taken from the pool.
			this.emitter.Terminate();
			this.emitter = null;
		}
		if (type != Collectable.Type.Gem)
		{
			// The emitter must exist before SetSprite, which colors it for every non-gem type
			// except Medic.
			this.emitter = KJActivePool.GetNewOf<KJEmitter>("KJEmitter");
			this.emitter.CopyFromModel(EffectController.Singleton.cargoTrail);
			this.emitter.SetObjectLink(base.gameObject);
		}
		if (type == Collectable.Type.Gem || type == Collectable.Type.Cargo || type == Collectable.Type.Medic)
		{
			// Gems, cargo and medic are pulled from 100 units away, while reactors are only pulled
			// from about 44.7.
			this.pullRadius = Collectable.standardRadius;
		}
		else
		{
			this.pullRadius = Collectable.reactorRadius;
		}
		this.SetSprite();
		if (type != Collectable.Type.Gem)
		{
			// Deployed after SetSprite so the emitter starts with its final colors.
			this.emitter.Deploy();
		}
		this.yDrop = 45f;
		this.spin = UnityEngine.Random.Range(-0.08f, 0.08f);
		this.directionChange = UnityEngine.Random.Range(-0.03f, 0.03f);
		this.speed = UnityEngine.Random.Range(30f, 90f);
		// Aims roughly at the origin with up to one radian of random spread.
		this.direction = KJMath.DirectionFromPosition(new Vector2(x, y), Vector2.zero) + UnityEngine.Random.Range(-1f, 1f);
		this.AddTimer(new KJTime.TimeDelegate(this.Run));
		this.AddTimer(new KJTime.TimeDelegate(this.CheckBounds), 1f, 0);
		if (type == Collectable.Type.Gem && fixMovementAsGem)
		{
			// FixMovement replaces the random motion with a straight path that does not spin.
			// Direction π at speed 90 moves along -y at 90 units per second with no drop, and
			// bounds steering is removed.
			this.FixMovement();
		}
		base.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
		base.transform.position = new Vector3(x, y, base.transform.position.z);
	}

	private void Run()
	{
		this.x += Mathf.Sin(this.direction) * this.speed * base.DeltaTime;
		// yDrop is subtracted every second on top of the heading, so the pickup falls an extra 45
		// units per second unless FixMovement set it to zero.
		this.y += (Mathf.Cos(this.direction) * this.speed - this.yDrop) * base.DeltaTime;
		this.direction += this.directionChange;
		if (GameController.PlayerUnit.IsAlive)
		{
			this.distanceToPlayer = KJMath.DistanceSquared2d(base.gameObject, GameController.Singleton.playerShip);
			if (this.distanceToPlayer < this.pullRadius)
			{
				// Strength falls linearly with squared distance: 5000 against a 10000 radius gives
				// 0.5, a step of 3.5 units toward the ship. This step is applied per tick and is
				// not scaled by DeltaTime.
				float pullStrength = 1f - this.distanceToPlayer / this.pullRadius;
				float directionToPlayer = KJMath.DirectionFromPosition(new Vector3(this.x, this.y, 0f), GameController.Singleton.playerShip.transform.position);
				this.x += pullStrength * Mathf.Sin(directionToPlayer) * 7f;
				this.y += pullStrength * Mathf.Cos(directionToPlayer) * 7f;
			}
			// A squared distance of 500 is about 22.4 units; inside it the pickup is granted
			// according to its type and deactivated.
			if (this.distanceToPlayer < 500f)
			{
				if (this.type == Collectable.Type.Gem)
				{
					KJCanary.PlaySoundEffect("Gem", base.transform.position, false);
					GameController.PlayerUnit.CollectGem();
				}
				else
				{
					if (this.type == Collectable.Type.Cargo)
					{
						KJCanary.PlaySoundEffect("CollectCargo", base.transform.position, false);
						GameController.PlayerUnit.CollectCargo();
					}
					else
					{
						KJCanary.PlaySoundEffect("Reactor", base.transform.position, false);
						GameController.PlayerUnit.GainReactor(this.type);
					}
				}
				this.Deactivate();
			}
		}
		this.rot += this.spin;
		// -57.29578 converts the radian accumulator to degrees with the sign flipped for the z
		// rotation.
		base.transform.localEulerAngles = new Vector3(0f, 0f, -57.29578f * this.rot);
		base.transform.position = new Vector3(this.x, this.y, base.transform.position.z);
	}

	private void CheckBounds()
	{
		if (this.x > 350f || this.x < -350f || this.y > 250f || this.y < -250f)
		{
			this.direction = KJMath.DirectionFromPosition(new Vector2(this.x, this.y), Vector2.zero) + UnityEngine.Random.Range(-1f, 1f);
		}
	}

	public void FixMovement()
	{
		this.yDrop = 0f;
		this.spin = 0.05f;
		this.directionChange = 0f;
		this.rot = 0f;
		this.direction = Mathf.PI;
		this.speed = 90f;
		// Stops the bounds check so the fixed path is never re-aimed toward the origin.
		this.RemoveTimerOrFlash(new KJTime.TimeDelegate(this.CheckBounds));
		if (this.type == Collectable.Type.Gem)
		{
			base.transform.localEulerAngles = Vector3.zero;
			this.spin = 0f;
		}
	}

	protected override void OnDeactivate()
	{
		if (this.type == Collectable.Type.Cargo)
		{
			// Clearing the flag lets a later Cargo explosion drop cargo again.
			Collectable.CargoSpawned = false;
		}
		if (this.emitter != null)
		{
			this.emitter.Terminate();
			this.emitter = null;
		}
		base.OnDeactivate();
	}

	/// <summary>
	/// Reactor types come first, and Cargo.SpawnReactor picks only among those four.
	/// </summary>
	public enum Type
	{
		Yellow,
		Pink,
		Blue,
		Green,
		Gem,
		Medic,
		Cargo
	}
}
