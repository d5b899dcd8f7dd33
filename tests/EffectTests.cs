/*
 * Checks the explosions that EffectController draws from KJActivePool: how many blast emitters and
 * debris pieces they take, their colours, positions and burst directions, and the debris cooling,
 * fading and recycling and the sprite id ranges of the particle kinds.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EffectTests : HazardTest
{
	[Fact]
	public void DestroyedEnemyBlastsAndThrowsThreeDebris()
	{
		StartSector();
		// 1e30 damage destroys the enemy in a single hit.
		Enemy(0, 100).TakeHit(1e30f);
		Assert.Equal(5, Active<KJEmitter>("KJEmitter").Count);
		Assert.Equal(3, Active<Debris>("Debris").Count);
	}

	[Theory]
	[InlineData(false, true, true, 2, 0)]
	[InlineData(false, false, false, 0, 0)]
	[InlineData(true, true, false, 2, 0)]
	public void ExplosionTakesCopiesOfTheTemplatesWithItsBranchesAndDebris(bool mine, bool lowGraphic, bool canExplode, int branches, int debris)
	{
		ProfileController.Singleton.lowGraphic = lowGraphic;
		Unit.canExplode = canExplode;
		Vector3 position = new Vector3(40, 60);
		if (mine)
		{
			EffectController.MineExplosionAt(position);
		}
		else
		{
			EffectController.StandardExplosionAt(position);
		}
		var blasts = Active<KJEmitter>("KJEmitter");
		var pieces = Active<Debris>("Debris");
		// Two blasts, the central one and the flare, plus the branches of the row.
		Assert.Equal(2 + branches, blasts.Count);
		Assert.Equal(debris, pieces.Count);
		for (int i = 0; i < blasts.Count; i++)
		{
			// Active emitters come in pool order: the first is compared with the controller's
			// private centralBlast, the second with flareBlast and the rest with branchBlast; mine
			// blasts use fixed colours instead of the template's.
			KJEmitter model = Field<KJEmitter>(EffectController.Singleton, i == 0 ? "centralBlast" : i == 1 ? "flareBlast" : "branchBlast");
			Assert.Equal(mine ? new Color(1f, 0.2f, 0.4f, 1) : model.colorStart, blasts[i].colorStart);
			Assert.Equal(mine ? new Color(0.7f, 0, 0, 1) : model.colorEnd, blasts[i].colorEnd);
			Assert.Equal(position, blasts[i].transform.position);
			// Central and flare blasts have no burst direction; a branch's lies 600 to 1500 long.
			Assert.InRange(Vector3.Distance(Vector3.zero, blasts[i].burstDirection), i < 2 ? 0 : 600, i < 2 ? 0 : 1500);
		}
		Assert.All(pieces, piece => Assert.Equal(position, piece.transform.position));
	}

	[Fact]
	public void MineBlastAndRockTailHoldTheSpriteIdsOfTheirGraphics()
	{
		EffectController.MineExplosionAt(Vector3.zero);
		Assert.Equal(new[] { 1, 6, 1, 1 }, Active<KJEmitter>("KJEmitter").Select(e => e.spriteId));
		Get<Rock>().Deploy(new Vector3(0, 100), 0, -300);
		// The mine took the first four emitters, so the rock's tail is the fifth, with an id in
		// 31..35.
		Assert.InRange(Active<KJEmitter>("KJEmitter")[4].spriteId, 31, 35);
	}

	[Theory]
	[InlineData("", "^Debris[1-5]$")]
	[InlineData("Cargo", "^Cargo_Debris[1-5]$")]
	public void DebrisCoolsFadesOutAndIsRecycledAfterFiveSeconds(string unitSprite, string spriteName)
	{
		Debris piece = Get<Debris>();
		piece.Deploy(new Vector3(0, 50), new Vector3(1000, 0), unitSprite);
		tk2dSprite sprite = piece.GetComponent<tk2dSprite>();
		Assert.Matches(spriteName, sprite.spriteName);
		RunFor(FrameTime);
		// One frame in, the red channel is 1.44; under 0.1 with alpha still 1 by about 3 seconds,
		// partly faded at 4.5, and recycled by 5.2.
		Assert.Equal(1.44f, sprite.color.r, 0.001);
		RunFor(3);
		Assert.True(sprite.color.r < 0.1f && sprite.color.a == 1);
		RunFor(1.5f);
		Assert.InRange(sprite.color.a, 0.1f, 0.9f);
		Assert.True(piece.gameObject.activeSelf);
		RunFor(0.7f);
		Assert.False(piece.gameObject.activeSelf);
	}

	[Fact]
	public void SpriteIdIsFixedOrDrawnAcrossItsKindsRange()
	{
		// The lowest and highest id of each kind in the enum's order, then of a value outside it.
		int[] bounds = { 1, 1, 2, 2, 3, 3, 5, 5, 4, 4, 6, 6, 24, 29, 37, 39, 31, 35, 43, 43, 41, 42, 46, 46, 45, 45, 44, 44, 48, 48, 0, 0 };
		for (int type = 0; type < 16; type++)
		{
			// 300 draws per kind, whose smallest and largest must hit the range's two ends.
			var ids = Enumerable.Range(0, 300).Select(i => KJParticleGraphic.GetSpriteIdFor((KJParticleGraphic.Type)type)).ToList();
			Assert.Equal(bounds[type * 2], ids.Min());
			Assert.Equal(bounds[type * 2 + 1], ids.Max());
		}
	}
}
