// Stand-in for the Flurry analytics service: it keeps each event.
using System.Collections.Generic;

public class FlurryController
{
	public static List<string> events = new List<string>();

	public static void WaveType(string waveType)
	{
		events.Add(waveType);
	}
}
