/*
 * Drives a falling mine that spins and moves at a fixed velocity each frame, explodes as soon as
 * it comes within 20 units of the living player, and otherwise deactivates once below y = -300.
 * The explosion damages the player, ally and enemies within 120 units, pushes enemies away, then
 * plays the effect and deactivates. Deploy must be called to set position, speed and damage before
 * the frame timer starts.
 */
using UnityEngine;
using System;

public class Mine : KJSpriteBehavior {
	
	private tk2dSpriteAnimator _spriteAnimator;
	private tk2dSpriteAnimator spriteAnimator {
		get {
			if (_spriteAnimator == null)
				_spriteAnimator = GetComponent<tk2dSpriteAnimator>();
			return _spriteAnimator;
		}
	}
	
	/// <summary>
	/// These are squared distances: 400 is a 20-unit radius and 14400 a 120-unit radius, compared
	/// against squared distances so no square root is needed.
	/// </summary>
	private readonly int hitRangeSq = 400;
	private readonly int fuseRangeSq = 400;
	private readonly int blastRangeSq = 14400;
	
	float damage = 15;
	private Vector2 speed, randomVelocity;
	private bool isFusing;
	
	float timeGap = 1;
	float damageFactor = 1;

	public void Deploy(Vector3 position, float speedX, float speedY, float timeGap = 1, float damageFactor = 1) {
		TutorialData.Deploy(11);
		this.timeGap = timeGap;
		this.damageFactor = damageFactor;
		
		isFusing = false;
		
		// Damage scales with sector level; for example, if NGVForLevel gives 10, damage is 5 + 17
		// = 22, or 15.4 in a BrutalMine wave.
		damage = 5 + Stats.NGVForLevel(ProfileController.SectorLevel) * 1.7f;
		if (WaveController.type == WaveController.Type.BrutalMine) {
			damage *= 0.7f;
		}
		
		RotationByRadians = 0;
		
		transform.position = position;
		speed = new Vector2(speedX, speedY);
		
		spriteAnimator.Play("MineOff");
		AddTimer(Run);
	}
	
	
	private void Run() {
		RotationByRadians += DeltaTime;
		transform.Translate(speed * DeltaTime, Space.World);
		
		if (transform.position.y < -300) {
			Deactivate();
		} else {
			CheckForHit();
		}
	}
	
	private void CheckForHit() {
		
		if (GameController.PlayerUnit.IsAlive) {
			float dstSq = KJMath.DistanceSquared2d(gameObject, GameController.PlayerUnit.gameObject);
			
			if (dstSq < hitRangeSq) {
				FuseExplode();
			}
		}
		
	}
	
	private void StartFuse() {
		KJCanary.PlaySoundEffect ("MineOn", false);
		
		AddFlash(FlashOn, FlashOff, 0.1f);
		// Calls FuseExplode once after timeGap seconds, while the flash alternates the sprite
		// color every 0.1 seconds until then.
		AddTimer(FuseExplode, timeGap, 1);
		
		spriteAnimator.Play("MineOn");
		isFusing = true;
	}
	
	private void FuseExplode() {
		KJCanary.PlaySoundEffect ("MineBoom", false);
		
		float dstSq = KJMath.DistanceSquared2d(gameObject, GameController.PlayerUnit.gameObject);
		
		if (dstSq < blastRangeSq) {
			GameController.PlayerUnit.TakeDamage(damage, Entity.DamageType.Mine, true, false, false);
			GameController.Singleton.BigShakeScreen();
		}
		
		if (GameController.AllyUnit != null && GameController.AllyUnit.IsAlive) {
			dstSq = KJMath.DistanceSquared2d(gameObject, GameController.AllyUnit.gameObject);
			
			if (dstSq < blastRangeSq) {
				GameController.AllyUnit.TakeDamage(damage, Entity.DamageType.Mine, true, false, false);
			}
		}
		
		// Walks backwards because TakeDamage can remove enemies from allActive; the bound check
		// skips indices left past the end when the list shrinks by more than one entry.
		for(int e = EnemyUnit.allActive.Count-1; e > -1; --e) {
			if (e >= EnemyUnit.allActive.Count) continue;
			
			Unit enemy = EnemyUnit.allActive[e];
			dstSq = KJMath.DistanceSquared2d(gameObject, enemy.gameObject);
			if (dstSq < blastRangeSq) {
				// Push strength falls linearly with squared distance: at dstSq 3600 (60 units) it
				// is 1 - 0.25 = 0.75, reaching 0 at the blast edge.
				enemy.ExternalBlast(
					KJMath.DirectionFromPosition(gameObject.transform.position, enemy.transform.position),
					1 * (1-dstSq/blastRangeSq));
				// Enemies take 1.5 times the base damage, further scaled by the damageFactor given
				// to Deploy.
				enemy.TakeDamage(damage * 1.5f * damageFactor, Entity.DamageType.Mine, true, false, false);
			}
		}
		
		EffectController.MineExplosionAt(transform.position);
		spriteAnimator.Stop();
		Deactivate();
	}
	
	static Color mineFlash = new Color(0.9f, 0.15f, 0.03f, 1.0f);
	
	private void FlashOn() {
		sprite.color = mineFlash;
	}
	
	private void FlashOff() {
		sprite.color = Color.black;
	}
}
