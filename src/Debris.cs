/*
 * Plays a debris fragment that flies off with a damped share of an impact velocity, spins, and
 * fades from orange-red through black to transparent before deactivating after 5 seconds.
 */
using System.Collections.Generic;
using UnityEngine;

public class Debris : KJSpriteBehavior
{
	private const float TimeMax = 5f;
	private Vector3 velocity;
	private float spin;
	private Color debrisColor;
	private Color targetColor;
	private float time;
	private static List<string> spriteNames = new List<string>
	{
		"Debris1",
		"Debris2",
		"Debris3",
		"Debris4",
		"Debris5"
	};

	public void Deploy(Vector3 position, Vector3 velocity, string unitSprite = "")
	{
		// Keeps between 10% and 35% of the given velocity.
		this.velocity = velocity * UnityEngine.Random.Range(0.1f, 0.35f);
		base.transform.position = new Vector3(position.x, position.y, 0f);
		base.FlatScale = 1f;
		this.spin = UnityEngine.Random.Range(-12f, 12f);
		if (unitSprite != string.Empty)
		{
			// Range(0, 5) on ints gives indexes 0 to 4, so the name ends in _Debris1 through
			// _Debris5.
			this.sprite.SetSprite(unitSprite + "_" + Debris.spriteNames[UnityEngine.Random.Range(0, 5)]);
		}
		else
		{
			this.sprite.SetSprite(KJMath.RandomMemberOf<string>(Debris.spriteNames, false));
		}
		this.debrisColor = new Color(1.5f, 0.25f, 0f, 1f);
		this.targetColor = Color.black;
		this.AddTimer(new KJTime.TimeDelegate(this.Run));
		this.time = Debris.TimeMax;
	}

	private void Run()
	{
		// The damping and the 4% color lerp below are applied per tick, not per second.
		this.velocity *= 0.995f;
		base.RotationByRadians += this.spin * base.DeltaTime;
		base.transform.position += this.velocity * base.DeltaTime;
		this.debrisColor = Color.Lerp(this.debrisColor, this.targetColor, 0.04f);
		this.sprite.color = this.debrisColor;
		this.time -= base.DeltaTime;
		if (this.time < 1f)
		{
			// In the last second the target switches to clear, so the fragment fades out in alpha.
			this.targetColor = Color.clear;
		}
		if (this.time < 0f)
		{
			this.Deactivate();
		}
	}
}
