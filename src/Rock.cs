/*
 * Drives a falling rock that spins and moves each frame, optionally trailing a particle emitter.
 * Within 22 units it damages the player, or else the ally, plays the impact effect and
 * deactivates; below y = -300 it simply deactivates. OnDeactivate releases the emitter so a reused
 * rock never keeps a stale trail.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Rock : KJSpriteBehavior {
	
	private static List<Rock> _allActive;
	public static List<Rock> allActive {
		get {
			if (_allActive == null)
				_allActive = new List<Rock>();
			return _allActive;
		}
	}

	private tk2dSpriteAnimator _spriteAnimator;
	private tk2dSpriteAnimator spriteAnimator {
		get {
			if (_spriteAnimator == null)
				_spriteAnimator = GetComponent<tk2dSpriteAnimator>();
			return _spriteAnimator;
		}
	}
	
	private KJEmitter emitter;
	
	private readonly int hitRangeSq = 22*22;
	private readonly int blastRangeSq = 14400;
	
	float damage;
	private Vector2 speed, randomVelocity;
	private bool isFusing;
	
	float timeGap = 1;

	public void Deploy(Vector3 position, float speedX, float speedY, float timeGap = 1, bool hasTail = true) {
		// Random.Range with integer bounds excludes the upper one, so the sprite is one of Rock1
		// to Rock5.
		sprite.SetSprite("Rock" + UnityEngine.Random.Range(1,6));
		
		// A rock reused for a new deploy may still own an emitter from before; it is terminated
		// before a new one is linked.
		if (emitter != null) {
			emitter.Terminate();
		}
		
		if (hasTail) {
			emitter = KJActivePool.GetNewOf<KJEmitter>("KJEmitter");
			emitter.CopyFromModel(EffectController.Singleton.rockTail);
			emitter.SetObjectLink(gameObject);
			emitter.Deploy();
		}
		
		TutorialData.Deploy(12);
		this.timeGap = timeGap;
		
		isFusing = false;
		
		// For example, NGVForLevel giving 10 yields 5 + 30 = 35 damage, halved to 17.5 in a
		// BrutalRock wave.
		damage = 5 + Stats.NGVForLevel(ProfileController.SectorLevel) * 3f;
		if (WaveController.type == WaveController.Type.BrutalRock) {
			damage *= 0.5f;
		}
		
		RotationByRadians = 0;
		
		transform.position = position;
		speed = new Vector2(speedX, speedY);
		
		AddTimer(Run);
	}
	
	protected override void OnDeactivate() {
		if (emitter != null) {
			emitter.Terminate();
			emitter = null;
		}
		
		base.OnDeactivate();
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
			
			// The player is tested first and the method returns on a hit, so one rock damages at
			// most one target.
			if (dstSq < hitRangeSq) {
				KJCanary.PlaySoundEffect ("Rock", transform.position, false);
				
				GameController.PlayerUnit.TakeDamage(damage, Entity.DamageType.Mine, true, false, false);
				GameController.Singleton.BigShakeScreen();
				
				EffectController.MineExplosionAt(transform.position);
				Deactivate();
				return;
			}
		}
		
		if (GameController.AllyUnit != null && GameController.AllyUnit.IsAlive) {
			float dstSq = KJMath.DistanceSquared2d(gameObject, GameController.AllyUnit.gameObject);
			
			if (dstSq < hitRangeSq) {
				KJCanary.PlaySoundEffect ("Rock", transform.position, false);
				
				// Unlike a player hit, an ally hit doesn't shake the screen.
				GameController.AllyUnit.TakeDamage(damage, Entity.DamageType.Mine, true, false, false);
				
				EffectController.MineExplosionAt(transform.position);
				Deactivate();
				return;
			}
		}
	}
}
