/*
 * Checks mines and rocks against the player, the ally and enemies: movement, recycling below the
 * screen, blast damage and push by range, damage under the BrutalMine and BrutalRock wave types,
 * and the screen shake.
 */
using UnityEngine;
using Xunit;

public class MineRockTests : HazardTest
{
	[Fact]
	public void MineReachingThePlayerExplodesOnHimAndShakesTheScreen()
	{
		StartSector();
		float life = Life(Player);
		Mine mine = Get<Mine>();
		mine.Deploy(new Vector3(0, -150), 0, -60);
		RunFor(0.6f);
		Assert.False(mine.gameObject.activeSelf);
		// The mine's 22 arrives scaled by 100 / 105, about 20.95 points.
		Assert.Equal(life - 22f * 100 / 105, Life(Player), 3);
		// A camera moved off zero shows the screen shake.
		Assert.NotEqual(Vector3.zero, Camera.main.transform.position);
	}

	[Fact]
	public void MineDriftsPastTheAllyAndIsRecycledBelowTheScreenWithoutExploding()
	{
		PlaceSector();
		GameController.Singleton.SpawnAlly();
		float life = Life(Player);
		Mine mine = Get<Mine>();
		mine.Deploy(new Vector3(-90, -150), 30, -200);
		RunFor(0.5f);
		// Velocities are per second: -90 + 30 × 0.5 = -75 and -150 - 200 × 0.5 = -250.
		AssertAt(-75, -250, mine);
		RunFor(0.5f);
		Assert.False(mine.gameObject.activeSelf);
		Assert.Equal(life, Life(GameController.AllyUnit));
		Assert.Equal(life, Life(Player));
		// The mine explosion sound never plays.
		Assert.NotEqual("MineBoom", KJCanary.lastSoundEffect);
	}

	[Theory]
	[InlineData(WaveController.Type.Balanced, 1f, 0f, 22f)]
	[InlineData(WaveController.Type.BrutalMine, 2f, 150f, 15.4f)]
	public void MineBlastHurtsTheAllyAndPushesAndHurtsEnemiesInRangeOnly(WaveController.Type type, float damageFactor, float playerX, float damage)
	{
		PlaceSector(playerX);
		GameController.Singleton.SpawnAlly();
		WaveController.type = type;
		float life = Life(Player);
		EnemyUnit near = Enemy(playerX + 60, -195), far = Enemy(playerX - 130, -195);
		float enemyLife = Life(near);
		Get<Mine>().Deploy(new Vector3(playerX, -195), 0, 0, 1, damageFactor);
		RunFor(FrameTime);
		Assert.Equal(life - damage * 100 / 105, Life(Player), 3);
		Assert.Equal(playerX == 0 ? life - damage * 100 / 105 : life, Life(GameController.AllyUnit), 3);
		// The near enemy takes 1.5 times the blast, times the factor, scaled by 100 / 107.5: 22 ×
		// 1.5 / 1.075 ≈ 30.70 for Balanced and 15.4 × 1.5 × 2 / 1.075 ≈ 42.98 for BrutalMine,
		// while the enemy 130 away keeps its life and position.
		Assert.Equal(enemyLife - damage * 1.5f * damageFactor * 100 / 107.5f, Life(near), 3);
		// The blast pushes the enemy 60 units away a further 22 to 23 units along x.
		Assert.InRange(near.transform.position.x - playerX - 60, 22f, 23f);
		Assert.Equal(enemyLife, Life(far));
		Assert.Equal(playerX - 130, far.transform.position.x, 3);
	}

	[Theory]
	[InlineData(WaveController.Type.Balanced, 35f)]
	[InlineData(WaveController.Type.BrutalRock, 17.5f)]
	public void RockFallsOnThePlayerHitsOnceShakesAndIsRecycled(WaveController.Type type, float damage)
	{
		StartSector();
		WaveController.type = type;
		float life = Life(Player);
		Rock rock = Get<Rock>();
		rock.Deploy(new Vector3(0, -100), 0, -300);
		RunFor(0.4f);
		Assert.False(rock.gameObject.activeSelf);
		// The rock's damage, 35 or halved to 17.5 under BrutalRock, scaled by 100 / 105, is about
		// 33.33 or 16.67.
		Assert.Equal(life - damage * 100 / 105, Life(Player), 3);
		Assert.NotEqual(Vector3.zero, Camera.main.transform.position);
	}

	[Theory]
	[InlineData(0f, false)]
	[InlineData(-70f, true)]
	public void RockHitsThePlayerBeforeTheAllyAndShakesOnlyForThePlayer(float playerX, bool playerHit)
	{
		PlaceSector(playerX);
		GameController.Singleton.SpawnAlly();
		float life = Life(Player);
		Get<Rock>().Deploy(new Vector3(-75, -215), 0, 0);
		RunFor(0.1f);
		// The unmoving rock at x = -75 hurts only the player when he is at -70 and only the ally
		// when he is at 0, and the camera shakes only when the player is hit.
		Assert.Equal(playerHit, Life(Player) < life);
		Assert.Equal(!playerHit, Life(GameController.AllyUnit) < life);
		Assert.Equal(playerHit, Camera.main.transform.position.x != 0);
	}

	[Fact]
	public void RockTrailsItsTailAndTerminatesItWhenRecycled()
	{
		PlaceSector();
		Rock rock = Get<Rock>();
		rock.Deploy(new Vector3(200, 0), 30, -300);
		RunFor(0.5f);
		KJEmitter tail = Field<KJEmitter>(rock, "emitter");
		// 200 + 30 × 0.5 = 215 and -300 × 0.5 = -150; the tail is the rock's private emitter.
		AssertAt(215, -150, rock);
		Assert.True(tail.isRunning);
		Assert.Equal(EffectController.Singleton.rockTail.graphic, tail.graphic);
		RunFor(0.6f);
		Assert.False(rock.gameObject.activeSelf);
		Assert.False(tail.gameObject.activeSelf || tail.isRunning);
	}
}
