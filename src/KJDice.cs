using System.Collections.Generic;

/// <summary>
/// Dice rolls. The seeded ones read a list of values made from a seed, so the same seed gives the
/// same rolls; Roll is not seeded.
/// </summary>
public static class KJDice
{
	private static List<float> seededValues = new List<float>();
	private static int seededIndex;

	/// <summary>
	/// The next seeded value in [0,1), wrapping round to the start of the list.
	/// </summary>
	public static float NextValue
	{
		get
		{
			float value = seededValues[seededIndex];
			seededIndex = (seededIndex + 1) % seededValues.Count;
			return value;
		}
	}

	public static void SetListForSeed(int seed, int count)
	{
		System.Random random = new System.Random(seed);
		seededValues.Clear();
		for (int i = 0; i < count; i++)
			seededValues.Add(random.NextSingle());
		seededIndex = 0;
	}

	public static bool Roll(int percent)
	{
		return UnityEngine.Random.Range(0, 100) < percent;
	}

	public static bool SeededRoll(float chance)
	{
		return NextValue < chance;
	}

	public static int SeededRange(int min, int maxExclusive)
	{
		return min + (int)(NextValue * (maxExclusive - min));
	}

	/// <summary>
	/// An empty list gives the default (null). withoutRepeats takes the member out of the list.
	/// </summary>
	public static T RandomMemberOf<T>(List<T> list, bool withoutRepeats = false)
	{
		if (list.Count == 0)
			return default(T);
		int index = (int)(NextValue * list.Count);
		T member = list[index];
		if (withoutRepeats)
			list.RemoveAt(index);
		return member;
	}
}
