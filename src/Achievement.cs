/*
 * Tracks which achievements have been earned, one bool per AchievementType, and forwards each
 * newly earned one to AchievementManager by its enum name.
 */
using UnityEngine;
using System.Collections.Generic;


public class Achievement
{
	public enum AchievementType{A0Collect1000Gems=0, A1BountyMission, A2SecretMission, A3ReachSector5, A4ReachSector10, A5ReacSector15, A6ReachSector20, A7FindRareItem, A8FindSecretItem, A9UnlockShip, A10UpgradeItem,
	A11ClearPlatform, A12ClearRock, A13ClearMines};
	public static int enumCount;		
		
	public static List<bool> AchievementStatus = new List<bool>();
	public static bool noTakeDamage=true;
	
	/// <summary>
	/// Must run before AchievementComplete. The list is indexed by the enum's int value, which
	/// works because the values run from 0 to 13 without gaps.
	/// </summary>
	public static void Initialize()
	{
		enumCount = System.Enum.GetNames(typeof(AchievementType)).Length;
		
		ResetAchievements();
	}
	
	public static void ResetAchievements()
	{
		AchievementStatus = new List<bool>();
		
		for(int i=0; i<enumCount; i++)
		{
			AchievementStatus.Add(false);
		}	
	}
	
	public static void AchievementComplete(AchievementType achievementType)
	{
		int pos = (int)achievementType;
		
		// Posts only once per reset, so repeat calls are ignored.
		if(AchievementStatus[pos]==false)
		{
			AchievementStatus[pos]=true;
			AchievementManager.PostAchievement(achievementType.ToString());
		}
	}
			
}
