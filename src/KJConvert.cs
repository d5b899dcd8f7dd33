using System;
using System.Collections.Generic;

public static class KJConvert
{
	/// <summary>
	/// A fresh list of every value of the enum T.
	/// </summary>
	public static List<T> EnumToList<T>()
	{
		return new List<T>((T[])Enum.GetValues(typeof(T)));
	}
}
