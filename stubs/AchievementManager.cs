// Stand-in for the achievements service: it keeps each id posted.
using System.Collections.Generic;

public class AchievementManager
{
	public static List<string> posted = new List<string>();

	public static void PostAchievement(string achievementId)
	{
		posted.Add(achievementId);
	}
}
