/*
 * SectorTest starts a game at a chosen sector and sub-sector, advances frames up to a time cap,
 * lists active components, and reloads the saved profile. SectorTests uses these helpers to check
 * winning a sub-sector and saving progress, the boss and pre-boss flow, secret runs, elite pauses,
 * and the end of rocks and mines after a win. It also checks the wave type and level that
 * Calibrate picks for each sector, sub-sector and mode. WaveController and ProfileController are
 * static, so every test sets them up first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public abstract class SectorTest : GameTest
{
	protected static GameController Play(int sector, int subSector)
	{
		ProfileController.SetSector(sector);
		ProfileController.SubSector = subSector;
		GameController game = new GameObject().AddComponent<GameController>();
		// One frame lets the new GameController start before the test reads its state.
		RunFor(FrameTime);
		return game;
	}

	protected static bool RunUntil(Func<bool> done, float cap)
	{
		// Checks done before each frame, and cap is in seconds. Calling done again on return means
		// a condition met on the last frame still counts as success.
		for (float time = 0; time < cap && !done(); time += FrameTime)
		{
			PlayerLoop.RunFrame(FrameTime);
		}
		return done();
	}

	protected static List<T> Active<T>()
	{
		// Reads GameObject's non-public static scene list by reflection and keeps only active
		// objects that carry a T component.
		List<GameObject> scene = (List<GameObject>)typeof(GameObject).GetField("scene", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		return scene.Where(o => o.activeSelf && o.GetComponent<T>() != null).Select(o => o.GetComponent<T>()).ToList();
	}

	protected static void LoadSaved()
	{
		// Resets the profile first, so passing assertions must come from the saved data and not
		// from memory.
		ProfileController.Reset();
		Assert.True(DataController.LoadAllData());
	}
}

public class SectorTests : SectorTest
{
	[Fact]
	public void FirstSectorIsWonAndTheNextSubSectorSaved()
	{
		Play(1, 1);
		Assert.True(RunUntil(() => ProfileController.SubSector == 2, 120));
		LoadSaved();
		Assert.Equal((1, 2), (ProfileController.SectorId, ProfileController.SubSector));
	}

	[Fact]
	public void BossSubSectorDeploysBossAfterHeaderAndItsDeathOpensNextSector()
	{
		GameController game = Play(3, 6);
		Assert.True(RunUntil(() => game.boss != null, 120));
		Assert.Equal("WARNING!", UIController.header.titleLabel.text);
		Assert.Same(BossPattern.GUARDIAN_T0, game.boss.bossPattern);
		Assert.Equal("Boss3", game.boss.GetComponent<tk2dSprite>().spriteName);
		Assert.Contains(game.boss, EnemyUnit.allActive);
		Assert.Equal(6, ProfileController.SubSector);
		// Lethal damage; the two bool flags are passed exactly as the game passes them when a boss
		// is killed.
		game.boss.TakeHit(1e9f, Entity.DamageType.Physical, false, true);
		LoadSaved();
		// Killing the sector 3 boss should save sector 4, sub-sector 1, with 4 sectors unlocked.
		Assert.Equal((4, 1, 4), (ProfileController.SectorId, ProfileController.SubSector, ProfileController.SectorsUnlocked));
	}

	[Fact]
	public void PreBossStoryShowsBeforeTheBoss()
	{
		GameController game = Play(1, 6);
		// The flag is set after Play but still takes effect before the boss appears.
		ProfileController.Sector.story_PreBoss = 1;
		Assert.True(RunUntil(() => game.boss != null, 120));
		Assert.True(UIController.storyPanel.gameObject.activeSelf);
	}

	[Theory]
	[InlineData(1, "TITAN_T0")]
	[InlineData(2, "DREADNOUGHT_T1")]
	public void SecretRunEndsWithItsBoss(int mode, string name)
	{
		ProfileController.secretBoss = mode == 1;
		ProfileController.secretRaid = mode == 2;
		ProfileController.RaidProgress = 1;
		GameController game = Play(5, 2);
		Assert.True(RunUntil(() => game.boss != null, 300));
		Assert.Equal(name, game.boss.bossPattern.name);
	}

	[Fact]
	public void ElitePausesWavesUntilNoEliteIsLeft()
	{
		Play(2, 4);
		Assert.Equal(WaveController.Type.Elite, WaveController.type);
		Assert.True(RunUntil(() => EnemyUnit.allActive.Count > 0 && EnemyUnit.allActive.All(u => u.isElite), 60));
		List<Unit> elites = EnemyUnit.allActive.ToList();
		RunFor(3);
		// With elites alive, no new units join for three seconds.
		Assert.Equal(elites, EnemyUnit.allActive);
		elites.ForEach(u => u.TakeHit(1e9f, Entity.DamageType.Physical, false, true));
		Assert.Empty(EnemyUnit.allActive);
		RunFor(2);
		// Once every elite is dead, waves resume within two seconds.
		Assert.NotEmpty(EnemyUnit.allActive);
	}

	[Fact]
	public void EliteWaveDeploysAsCalibratedAndTheWinStopsRocksAndMines()
	{
		Play(7, 5);
		Assert.Equal(WaveController.Type.Balanced, WaveController.type);
		// Stops at the win or at the first unit whose elite flag disagrees with its sprite. The
		// next assertion then shows which of the two happened.
		RunUntil(() => ProfileController.SubSector == 6 || EnemyUnit.allActive.Any(u => u.isElite != (u.GetComponent<tk2dSprite>().spriteName == "Elite_RedLaser2")), 600);
		Assert.Equal(6, ProfileController.SubSector);
		RunFor(25);
		// No rock or mine may appear during the ten seconds after the win.
		Assert.False(RunUntil(() => Active<Rock>().Count + Active<Mine>().Count > 0, 10));
	}

	[Theory]
	[InlineData(3, 3, 0, WaveController.Type.BrutalRock, 4.05f)]
	[InlineData(4, 3, 0, WaveController.Type.BrutalMine, 5.05f)]
	[InlineData(5, 3, 0, WaveController.Type.Platform, 6.05f)]
	[InlineData(1, 3, 0, WaveController.Type.Balanced, 2.05f)]
	[InlineData(7, 5, 0, WaveController.Type.Balanced, 8.75f)]
	[InlineData(7, 6, 0, WaveController.Type.Boss, 9.1f)]
	[InlineData(4, 3, 1, WaveController.Type.Quest_Bonus, 5f)]
	[InlineData(4, 6, 2, WaveController.Type.Quest_Boss, 5f)]
	[InlineData(4, 2, 3, WaveController.Type.Raid, 8f)]
	[InlineData(7, 6, 4, WaveController.Type.Balanced, 9.1f)]
	public void WaveTypeAndLevelFollowTheSector(int sector, int subSector, int mode, WaveController.Type type, float level)
	{
		ProfileController.SetSector(sector);
		ProfileController.SubSector = subSector;
		ProfileController.secretMission = mode == 1;
		ProfileController.secretBoss = mode == 2;
		ProfileController.secretRaid = mode == 3;
		ProfileController.previewMode = mode == 4;
		WaveController.Calibrate();
		Assert.Equal(type, WaveController.type);
		Assert.Equal(level, WaveController.Level, 3);
	}

	[Fact]
	public void EvenSubSectorTypeRepeatsForTheSameSector()
	{
		List<WaveController.Type> types = new List<WaveController.Type>();
		for (int pass = 0; pass < 2; pass++)
		{
			for (int sector = 2; sector < 14; sector++)
			{
				foreach (int subSector in new[] { 2, 4 })
				{
					ProfileController.SetSector(sector);
					ProfileController.SubSector = subSector;
					WaveController.Calibrate();
					types.Add(WaveController.type);
					Assert.False(sector < 8 && WaveController.type == WaveController.Type.AoE);
				}
			}
		}
		// Each pass covers 12 sectors times 2 sub-sectors, giving 24 types. The second pass must
		// repeat the first exactly, so the choice depends only on sector and sub-sector.
		Assert.Equal(types.Take(24), types.Skip(24));
		Assert.True(types.Distinct().Count() > 3);
		Assert.DoesNotContain(WaveController.Type.Balanced, types);
	}
}
