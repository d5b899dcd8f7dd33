/*
 * Plays a platform sub-sector through the SectorTest helpers. It checks the stacked walls, the
 * turrets and the win, and that the platform order list is refilled for each new sector. A direct
 * deploy of PlatformData checks where a platform sits and where each turret slot puts its turret.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlatformTests : SectorTest
{
	[Fact]
	public void PlatformSectorStacksWallsPlacesTurretsAndEndsWithTheWin()
	{
		Play(2, 3);
		Assert.Equal(WaveController.Type.Platform, WaveController.type);
		float[] heights = Active<PlatformWall>().Select(w => w.transform.position.y).OrderBy(y => y).ToArray();
		Assert.Equal(12, heights.Length);
		for (int i = 0; i < 12; i++)
		{
			// Walls come in pairs: i / 2 * 180 - 120 gives two walls each at -120, 60, 240, 420,
			// 600 and 780.
			Assert.Equal(-120 + i / 2 * 180, heights[i], 3);
		}
		Assert.NotEmpty(Active<Platform>());
		Assert.True(PlatformPattern.allPatterns.Count >= 7);
		// The sub-sector must still be 3 after 75 seconds and then advance within two more
		// seconds.
		RunFor(75);
		Assert.Equal(3, ProfileController.SubSector);
		Assert.True(RunUntil(() => ProfileController.SubSector == 4, 2));
		Assert.Contains("A11ClearPlatform", AchievementManager.posted);
		RunFor(30);
		Assert.Empty(Active<PlatformWall>());
	}

	[Fact]
	public void EachPlatformSectorDrawsItsOwnPlatformOrder()
	{
		Play(2, 3);
		// Clears the frame loop so that only the second game runs.
		PlayerLoop.Clear();
		Play(5, 3);
		Assert.Equal(PlatformPattern.allPatterns.Count, WaveController.platformList.Count);
	}

	[Theory]
	[InlineData(PlatformData.TurretType.standard, false, 3, -50)]
	[InlineData(PlatformData.TurretType.standard2, true, 10, -150)]
	[InlineData(PlatformData.TurretType.standard3, false, 1, 100)]
	[InlineData(PlatformData.TurretType.crossBeamR, true, 2, -13)]
	[InlineData(PlatformData.TurretType.crossBeamR, false, 3, 0)]
	public void PlatformPlacesTurretsAtItsSlots(PlatformData.TurretType turretType, bool isRight, int slot, float offset)
	{
		PlatformData data = new PlatformData { turretType = turretType, isRight = isRight };
		data.AddTurret(new Weapon(), slot, 2, 1, 0.5f);
		// The last argument of AddTurret becomes the turret's delay.
		Assert.Equal(0.5f, data.platformTurretDatas[0].delay);
		Platform platform = KJActivePool.GetNewOf<Platform>("Platform");
		platform.Deploy(data);
		RunFor(1);
		Vector3 at = platform.transform.position;
		// The side flag alone picks x = +170 or -170. One second after deploy, y is 460.
		Assert.Equal(isRight ? 170 : -170, at.x);
		Assert.Equal(460, at.y, 1);
		// The turret's vertical offset depends on type, slot and side. For example, crossBeamR
		// gives -13 for right slot 2 but 0 for left slot 3.
		Assert.Equal(at + new Vector3(0, offset, 0), platform.turrets[0].transform.position);
	}
}
