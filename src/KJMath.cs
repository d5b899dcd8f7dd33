using System;
using System.Collections.Generic;
using UnityEngine;

namespace KJUtilities
{
	public static class KJMath
	{
		public static float Cap(float value, float min, float max)
		{
			return Math.Max(min, Math.Min(max, value));
		}

		public static int Cap(int value, int min, int max)
		{
			return Math.Max(min, Math.Min(max, value));
		}

		/// <summary>
		/// Heading in radians from one point toward another: 0 is up, x goes by sin.
		/// </summary>
		public static float DirectionFromPosition(Vector3 from, Vector3 to)
		{
			return (float)Math.Atan2(to.x - from.x, to.y - from.y);
		}

		public static float DistanceSquared2d(GameObject a, GameObject b)
		{
			Vector3 posA = a.transform.position;
			Vector3 posB = b.transform.position;
			return (posA.x - posB.x) * (posA.x - posB.x) + (posA.y - posB.y) * (posA.y - posB.y);
		}

		/// <summary>
		/// withoutRepeats takes the member out of the list, so the next draw cannot repeat it.
		/// </summary>
		public static T RandomMemberOf<T>(List<T> list, bool withoutRepeats)
		{
			int index = UnityEngine.Random.Range(0, list.Count);
			T member = list[index];
			if (withoutRepeats)
				list.RemoveAt(index);
			return member;
		}
	}
}
