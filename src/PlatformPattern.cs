using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A set of platforms that deploy together in a Platform sector. The table is built once.
/// </summary>
public class PlatformPattern
{
	public static List<PlatformPattern> allPatterns = new List<PlatformPattern>();
	public List<PlatformData> platformData = new List<PlatformData>();
	private static bool hasBeenInit = false;

	public static void Initialize()
	{
		if (hasBeenInit)
		{
			return;
		}
		hasBeenInit = true;

		AddPattern(NewPlatform(false, PlatformData.TurretType.standard, 0, 2, 4));
		AddPattern(NewPlatform(true, PlatformData.TurretType.standard, 1, 3));
		AddPattern(NewPlatform(false, PlatformData.TurretType.standard3, 0, 1, 2, 3));
		AddPattern(NewPlatform(true, PlatformData.TurretType.crossBeamR, 0, 1, 2));
		AddPattern(NewPlatform(false, PlatformData.TurretType.standard2, 0, 5, 10),
		           NewPlatform(true, PlatformData.TurretType.standard2, 0, 5, 10));
		AddPattern(NewPlatform(false, PlatformData.TurretType.crossBeamR, 0, 1),
		           NewPlatform(true, PlatformData.TurretType.standard, 0, 4));
		// A fast one, moving at 60 per second instead of 40.
		PlatformData fast = NewPlatform(true, PlatformData.TurretType.standard2, 2, 4, 6, 8);
		fast.speedY = -60;
		AddPattern(fast);
	}

	private static void AddPattern(params PlatformData[] platforms)
	{
		PlatformPattern pattern = new PlatformPattern();
		pattern.platformData.AddRange(platforms);
		allPatterns.Add(pattern);
	}

	/// <summary>
	/// A platform with one turret, aimed down, in each of the given slots.
	/// </summary>
	private static PlatformData NewPlatform(bool isRight, PlatformData.TurretType turretType, params int[] slots)
	{
		PlatformData data = new PlatformData();
		data.isRight = isRight;
		data.turretType = turretType;
		foreach (int slot in slots)
		{
			data.AddTurret(new Weapon(), slot, 2f, 1f, 0f, Mathf.PI);
		}
		return data;
	}
}
