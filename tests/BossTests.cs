/*
 * Checks which boss pattern BossPattern.GetBossPatternForLevel picks from the sector, the secret
 * boss and raid flags, the raid progress, the sector's bossOveride and the KJDice list seeded for
 * the sector.
 */
using System.Collections.Generic;
using Xunit;

public class BossTests : GameTest
{
	[Theory]
	[InlineData(1, 0, 0, 0, "DESTROYER_T0")]
	[InlineData(8, 0, 0, 0, "CRUSHER_T0")]
	[InlineData(9, 0, 0, 0, "GUARDIAN_T0")]
	[InlineData(10, 0, 0, 0, "OMEGA_T0")]
	[InlineData(11, 0, 0, 0, "ARBITER_T0")]
	[InlineData(12, 0, 0, 0, "ORBITAL_T0")]
	[InlineData(13, 0, 0, 0, "DESTROYER_T1")]
	[InlineData(50, 0, 0, 0, "CRUSHER_T1")]
	[InlineData(51, 0, 0, 0, "GUARDIAN_T2")]
	[InlineData(4, 1, 0, 0, "TITAN_T0")]
	[InlineData(4, 1, 2, 3, "TITAN_T0")]
	[InlineData(4, 2, 0, 0, "DREADNOUGHT_T0")]
	[InlineData(4, 2, 3.5f, 2, "DREADNOUGHT_T3")]
	[InlineData(4, 2, 7, 0, "OMEGA_T0")]
	[InlineData(1, 0, 0, 2, "CRUSHER_T0")]
	[InlineData(55, 0, 0, 3, "GUARDIAN_T2")]
	[InlineData(7, 0, 0, 6, "ORBITAL_T0")]
	public void BossFollowsSectorSecretModesAndOverride(int sector, int secret, float raidProgress, int overide, string name)
	{
		ProfileController.SetSector(sector);
		ProfileController.secretBoss = secret == 1;
		ProfileController.secretRaid = secret == 2;
		ProfileController.RaidProgress = raidProgress;
		ProfileController.Sector.bossOveride = overide;
		KJDice.SetListForSeed(sector, 100);
		// StartsWith lets a tier name such as DESTROYER_T1 match either of its A and B patterns.
		Assert.StartsWith(name, BossPattern.GetBossPatternForLevel(sector).name);
	}

	[Fact]
	public void BothBossesOfATierAreChosenBySeed()
	{
		HashSet<string> names = new HashSet<string>();
		for (int seed = 0; seed < 40; seed++)
		{
			KJDice.SetListForSeed(seed, 100);
			// Alternates sectors 13 and 50, whose tiers are DESTROYER_T1 and CRUSHER_T1 in the
			// rows above, so the 40 seeds must draw both the A and B pattern of each; the argument
			// is 0, yet the names follow the sector set here.
			ProfileController.SetSector(13 + seed % 2 * 37);
			names.Add(BossPattern.GetBossPatternForLevel(0).name);
		}
		Assert.Equal(new HashSet<string> { "DESTROYER_T1A", "DESTROYER_T1B", "CRUSHER_T1A", "CRUSHER_T1B" }, names);
	}
}
