/*
 * Maps each particle type to a sprite id. Most types always get the same id, while Shock, Stun,
 * Burn and Smoke draw a random id from a small range on every call. The ids come from the switch,
 * not from the enum's order.
 */
using UnityEngine;
using System;

public class KJParticleGraphic
{
	public static int GetSpriteIdFor(Type type)
    {
		switch (type)
		{
		case Type.Round: 
		{
			return 1;
		}

		case Type.Laser: 
		{
			return 2;
		}

		case Type.Glow: 
		{
			return 3;
		}

		case Type.Pixel: 
		{
			return 4;
		}

		case Type.Spark: 
		{
			return 5;
		}

		case Type.Streak: 
		{
			return 6;
		}

		case Type.Sonar: 
		{
			return 43;
		}

		case Type.Hex: 
		{
			return 44;
		}

		case Type.BigGlow: 
		{
			return 45;
		}

		case Type.Wave: 
		{
			return 46;
		}

		case Type.Cloud: 
		{
			return 48;
		}

		case Type.Shock: 
		{
			// Unity's integer Random.Range excludes its upper bound, so Shock gives 24 to 29; the
			// other ranged cases work the same way.
			return UnityEngine.Random.Range(24, 30);
		}

		case Type.Stun: 
		{
			return UnityEngine.Random.Range(37, 40);
		}

		case Type.Burn: 
		{
			return UnityEngine.Random.Range(31, 36);
		}

		case Type.Smoke: 
		{
			return UnityEngine.Random.Range(41, 43);
		}

		default: 
		{
			// Only reached by a value cast from an int outside the declared members.
			return 0;
		}
		}
	}

	public enum Type
	{
		Round,
		Laser,
		Glow,
		Spark,
		Pixel,
		Streak,
		Shock,
		Stun,
		Burn,
		Sonar,
		Smoke,
		Wave,
		BigGlow,
		Hex,
		Cloud
	}
}
