/*
 * Checks which achievement names GameController.WinGame records in AchievementManager.posted,
 * first after a sector played by the player loop, then from wave type, sector, sub-sector, unlock
 * and secret-mission state set by hand.
 */
using Xunit;

public class AchievementTests : SectorTest
{
	[Fact]
	public void ClearingBrutalRockPostsItsAchievementOnce()
	{
		Play(3, 3);
		// Within RunUntil's limit of 65, the sub-sector must advance from 3 to 4 before the win is
		// taken.
		Assert.True(RunUntil(() => ProfileController.SubSector == 4, 65));
		GameController.WinGame();
		Assert.Equal(new[] { "A12ClearRock" }, AchievementManager.posted);
	}

	[Theory]
	[InlineData(WaveController.Type.BrutalMine, 4, 3, 4, false, "A13ClearMines")]
	[InlineData(WaveController.Type.Platform, 8, 3, 8, false, "A11ClearPlatform A3ReachSector5")]
	[InlineData(WaveController.Type.Balanced, 4, 4, 4, false, "")]
	[InlineData(WaveController.Type.Boss, 4, 6, 4, false, "A3ReachSector5")]
	[InlineData(WaveController.Type.Quest_Bonus, 3, 2, 3, true, "A2SecretMission")]
	[InlineData(WaveController.Type.Boss, 19, 6, 19, false, "A3ReachSector5 A4ReachSector10 A5ReacSector15 A6ReachSector20")]
	public void WinPostsWhatItEarnsOnce(WaveController.Type type, int sector, int subSector, int unlocked, bool secretMission, string posted)
	{
		WaveController.type = type;
		ProfileController.SetSector(sector);
		ProfileController.SubSector = subSector;
		ProfileController.SectorsUnlocked = unlocked;
		ProfileController.secretMission = secretMission;
		GameController.WinGame();
		// A second win must add nothing: the joined string is compared whole, so any name posted
		// again would show up twice.
		GameController.WinGame();
		Assert.Equal(posted, string.Join(" ", AchievementManager.posted));
	}
}
