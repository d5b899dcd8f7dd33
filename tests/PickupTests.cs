/*
 * Drives pickups and the cargo ship through the frame loop of the HazardTest base. A destroyed
 * cargo ship should drop a sector-scaled number of gems, exactly one power-up, and the cargo only
 * when the profile has not collected it and none is already spawned. Other tests cover the ship's
 * path across the screen, collection on contact with the player, the pull on gems, the first-frame
 * drift of each type, and pooled reuse of a pickup with its trail emitter.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class PickupTests : HazardTest
{
	/// <summary>
	/// Sector 150 is where the gem bounds in the test body both hit the cap of 30.
	/// </summary>
	[Theory]
	[InlineData(1, false, false, 1)]
	[InlineData(1, true, false, 0)]
	[InlineData(1, false, true, 0)]
	[InlineData(150, false, false, 1)]
	public void DestroyedCargoShipLeavesGemsAPowerUpAndTheCargoOncePerProfile(int sector, bool collected, bool spawned, int cargo)
	{
		ProfileController.SetSector(sector);
		StartSector();
		ProfileController.hasCollectedCargo = collected;
		Collectable.CargoSpawned = spawned;
		Cargo ship = Get<Cargo>();
		ship.Deploy();
		RunFor(1);
		Assert.Contains(ship, EnemyUnit.allActive);
		// One second after deploy, the ship is 320 to 330 units from the centre on either side.
		Assert.InRange(Math.Abs(ship.transform.position.x), 320, 330);
		// One default hit must leave the ship alive, so a single ordinary shot does not destroy
		// it.
		ship.TakeHit();
		Assert.True(ship.gameObject.activeSelf);
		// A huge damage value makes sure this hit is lethal whatever the ship's life.
		ship.TakeHit(1e30f);
		Assert.False(ship.gameObject.activeSelf);
		Assert.DoesNotContain(ship, EnemyUnit.allActive);
		var clips = Active<tk2dSpriteAnimator>("Collectable").ConvertAll(animator => animator.clipName);
		// In sector 1, 1 / 5 = 0, so 7 to 12 gems are expected. In sector 150, 150 / 5 = 30, and
		// both bounds cap at 30 + 1 = 31.
		Assert.InRange(clips.Count(clip => clip == "Gem"), Math.Min(sector / 5 + 6, 30) + 1, Math.Min(sector / 5 + 11, 30) + 1);
		Assert.Single(clips, clip => clip.StartsWith("PowerUp"));
		Assert.Equal(cargo, clips.Count(clip => clip == "PuCargo"));
	}

	[Fact]
	public void CargoShipDriftsAcrossCurvingUpAndLeavesPastTheTop()
	{
		PlaceSector();
		Cargo ship = Get<Cargo>();
		ship.Deploy();
		float start = ship.transform.position.x;
		RunFor(20);
		// A negative product means the ship ended on the other side of x = 0 from where it
		// started.
		Assert.True(ship.transform.position.x * start < 0);
		Assert.InRange(ship.transform.position.y, 100, 400);
		RunFor(15);
		Assert.False(ship.gameObject.activeSelf);
	}

	[Theory]
	[InlineData(Collectable.Type.Gem, "Gem")]
	[InlineData(Collectable.Type.Cargo, "CollectCargo")]
	[InlineData(Collectable.Type.Pink, "Reactor")]
	public void PickupReachingThePlayerIsCollected(Collectable.Type type, string sound)
	{
		PlaceSector();
		Collectable pickup = Get<Collectable>();
		pickup.Deploy(type, 10, -200, false);
		// Deploying a cargo pickup alone sets CargoSpawned. Other types leave it false.
		Assert.Equal(type == Collectable.Type.Cargo, Collectable.CargoSpawned);
		RunFor(FrameTime);
		int[] power = new int[4];
		// Types ordered before Gem index reactorPower. Pink expects a 1 at its own index, while
		// Gem and Cargo expect all zeros.
		if (type < Collectable.Type.Gem)
		{
			power[(int)type] = 1;
		}
		Assert.False(pickup.gameObject.activeSelf);
		Assert.Equal(sound, KJCanary.lastSoundEffect);
		Assert.Equal(type == Collectable.Type.Gem ? 1 : 0, ProfileController.Gems);
		Assert.Equal(type == Collectable.Type.Cargo, ProfileController.hasCollectedCargo);
		Assert.Equal(power, Player.reactorPower);
		// CargoSpawned is clear after collection for every type, including Cargo.
		Assert.False(Collectable.CargoSpawned);
	}

	[Theory]
	[InlineData(Collectable.Type.Gem, true)]
	[InlineData(Collectable.Type.Blue, false)]
	public void GemIsPulledInFromBeyondAPowerUpsReach(Collectable.Type type, bool collected)
	{
		PlaceSector();
		Collectable pickup = Get<Collectable>();
		pickup.Deploy(type, 50, -150, false);
		pickup.FixMovement();
		RunFor(1.5f);
		Assert.Equal(!collected, pickup.gameObject.activeSelf);
		// The sum is 1 only if the pickup reached the player as a gem or as reactor power.
		Assert.Equal(collected ? 1 : 0, ProfileController.Gems + Player.reactorPower.Sum());
	}

	[Theory]
	[InlineData(Collectable.Type.Blue, false)]
	[InlineData(Collectable.Type.Gem, true)]
	public void PickupDriftsAlongItsHeadingAndFallsButAGemFallsStraight(Collectable.Type type, bool straight)
	{
		PlaceSector();
		Collectable pickup = Get<Collectable>();
		pickup.Deploy(type, 200, 100);
		// A gem always gets speed 90, direction PI, no drop and no turning. Other types differ in
		// at least one of these.
		Assert.Equal(straight, pickup.speed == 90 && pickup.direction == Mathf.PI && pickup.yDrop == 0 && pickup.directionChange == 0);
		if (!straight)
		{
			Assert.InRange(pickup.speed, 30, 90);
			// Other types head within one radian of the direction KJMath.DirectionFromPosition
			// gives for (200, 100) and the origin.
			Assert.InRange(pickup.direction - KJMath.DirectionFromPosition(new Vector2(200, 100), Vector2.zero), -1, 1);
		}
		// Direction is measured from +y. At PI, sin is 0 and cos is -1, so a gem moves straight
		// down by 90 * FrameTime in one frame. yDrop adds a further fall to y.
		float x = 200 + Mathf.Sin(pickup.direction) * pickup.speed * FrameTime;
		float y = 100 + (Mathf.Cos(pickup.direction) * pickup.speed - pickup.yDrop) * FrameTime;
		RunFor(FrameTime);
		AssertAt(x, y, pickup);
		// Only non-gem pickups rotate their sprite.
		Assert.Equal(straight, pickup.transform.localEulerAngles.z == 0);
	}

	[Fact]
	public void RecycledPickupDropsItsTrailAndComesBackAsAGemWithout()
	{
		PlaceSector();
		Collectable pickup = Get<Collectable>();
		pickup.Deploy(Collectable.Type.Yellow, 10, -200);
		// Reads the private emitter field, so the trail can be watched after the pickup is
		// recycled.
		KJEmitter trail = Field<KJEmitter>(pickup, "emitter");
		Assert.True(trail.isRunning);
		RunFor(FrameTime);
		Assert.False(trail.gameObject.activeSelf);
		// The pool hands back the same instance that was just collected.
		Assert.Same(pickup, Get<Collectable>());
		pickup.Deploy(Collectable.Type.Gem, 10, -200);
		// Redeployed as a gem, the pickup leaves no emitter running.
		Assert.Empty(Active<KJEmitter>("KJEmitter"));
		RunFor(FrameTime);
		Assert.False(pickup.gameObject.activeSelf);
		Assert.Equal(1, ProfileController.Gems);
	}
}
