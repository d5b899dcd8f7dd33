/*
 * Builds a set of preconfigured particle emitter templates once and spawns short-lived explosion
 * and shield effects from them at world positions. The first read of Singleton creates the
 * controller and runs Initialize, which attaches every template as a KJEmitter component on one
 * persistent GameObject. Each static effect method takes a fresh emitter from KJActivePool, copies
 * a template into it with CopyFromModel, optionally recolors it, and calls Explode at the given
 * position. Some effects layer several templates, such as central, flare and branch blasts, and
 * some also play a sound through KJCanary or deploy pooled Debris.
 */
using UnityEngine;
using System;


public class EffectController {

	/// <summary>
	/// Holds the lazily created instance; it stays null until the Singleton getter first runs.
	/// </summary>
	static EffectController _Singleton = null;

	/// <summary>
	/// The one GameObject that owns every template component, kept alive across scene loads by
	/// Initialize.
	/// </summary>
	GameObject emitterObject;
	/// <summary>
	/// Private templates for one-shot blasts, reached only through the static effect methods below;
	/// each is copied into a pooled emitter and never exploded itself.
	/// </summary>
	KJEmitter branchBlast, centralBlast, flareBlast, hitBlast, hexBlast, BigHexBlast;
	/// <summary>
	/// Public templates configured in Initialize, readable from outside this class through
	/// Singleton.
	/// </summary>
	public KJEmitter standardTrail, shipBooster, shipBoosterStay, blueFlare, missileTrail, cargoTrail, shockTrail, lightShockTrail, lineTrail, lineTrail2, laserTrail, 
					 blackHole, waveTrail, lightWaveTrail, orbitTrail, shieldTrail, bigShieldTrail, buffBurn, buffAcid, buffStun, buffVoid,
					 bgStar, bgCloud, sonarTrail, lightSonarTrail, engageTrail, boxFlare, boxFireTrail, rockTail;
	/// <summary>
	/// Static counter for the branch loop in StandardExplosionAt; it is reset at the start of each
	/// call's branch stage and counts down to zero, so no count carries over between calls.
	/// </summary>
	static int timesToBlast;

	/// <summary>
	/// Start and end tint shared by every part of MineExplosionAt: the central, flare and branch
	/// blasts.
	/// </summary>
	static Color mineColorStart = new Color(1f, 0.2f, 0.4f, 1);
	static Color mineColorEnd = new Color(0.7f, 0, 0, 1);

	// System
	public static EffectController Singleton{
		// The field is assigned before Initialize runs, so Initialize is called only once, and a
		// read of Singleton during Initialize returns this same instance instead of creating
		// another.
		get{ 
			if( _Singleton == null ){
				_Singleton = new EffectController();
				_Singleton.Initialize();
			} 
			return _Singleton;
		}
	}

	/// <summary>
	/// The body is empty, so calling it through Singleton does no more than evaluate the getter,
	/// which creates the templates on the first call.
	/// </summary>
	public void CheckAndCreate(){
//		Something to force the Singleton reference to be updated
	}

	// Public
	public static void HitBlastAt (Vector3 position, Color color, float direction){
		// The pool is keyed by the string "KJEmitter"; every effect method in this class takes its
		// emitters with this same key.
		KJEmitter newBlast = KJActivePool.GetNewOf<KJEmitter>("KJEmitter");
		// Copying the template first means the SetDirection call below overrides only the
		// direction and leaves the template's color, decay and power in place.
		newBlast.CopyFromModel(Singleton.hitBlast);
		// The second argument is 2π, a full turn in radians, the same value boxFlare uses in
		// Initialize.
		newBlast.SetDirection(0, 2*Mathf.PI, 0);
		newBlast.Explode(Vector3.zero, position);
	}

	// Private
	void Initialize(){
		emitterObject = new GameObject("Effects Controller");
		// Without this the template components would be destroyed with the scene, and later
		// CopyFromModel calls would read destroyed emitters.
		GameObject.DontDestroyOnLoad(emitterObject);

		hitBlast = emitterObject.AddComponent<KJEmitter>();
		hitBlast.SetColor(new Color(1, 0.7f, 0.1f, 1), new Color(1, 0.3f, 0, 0));
		hitBlast.SetDecay(0.5f, 0.25f, 0);
		hitBlast.SetChangeSize(false, false);
		hitBlast.SetGraphic(KJParticleGraphic.Type.Pixel);
		hitBlast.SetExplosion(5);
		hitBlast.SetPower(300, 200, 0);
		hitBlast.SetDecceleration(0.9f);

		// branchBlast is the only template given the four-argument SetExplosion;
		// StandardExplosionAt and MineExplosionAt throw copies of it outward along random vectors.
		branchBlast = emitterObject.AddComponent<KJEmitter>();
		branchBlast.SetColor(new Color(1, 0.4f, 0.1f, 1), new Color(1, 0, 0, 0.5f));
		branchBlast.SetRadius(20);
		branchBlast.SetDecay(0.5f, 0.35f, 0);
		branchBlast.SetScale(1.15f);
		branchBlast.SetGraphic(KJParticleGraphic.Type.Round);
		branchBlast.SetExplosion(15, 0.2f, -8, -8);

		// centralBlast and flareBlast use the same start and end colors and are spawned together
		// by three of the explosion methods.
		centralBlast = emitterObject.AddComponent<KJEmitter>();
		centralBlast.SetColor(new Color(1, 0.4f, 0.1f, 1), new Color(1, 0, 0, 0.5f));
		centralBlast.SetRadius(3);
		centralBlast.SetDecay(0.7f, 0.15f, 0);
		centralBlast.SetScale(1.5f);
		centralBlast.SetGraphic(KJParticleGraphic.Type.Round);
		centralBlast.SetExplosion(3, 0.05f);

		flareBlast = emitterObject.AddComponent<KJEmitter>();
		flareBlast.SetColor(new Color(1, 0.4f, 0.1f, 1), new Color(1, 0, 0, 0.5f));
		flareBlast.SetRadius(0);
		flareBlast.SetDecay(0.3f, 0.2f, 0);
		flareBlast.SetScale(5);
		flareBlast.SetGraphic(KJParticleGraphic.Type.Streak);
		flareBlast.SetExplosion(3, 0.15f);

		blueFlare = emitterObject.AddComponent<KJEmitter>();
		blueFlare.SetColor(new Color(0.6f, 0.9f, 1, 1), new Color(0.1f, 0.6f, 0.8f, 1));
		blueFlare.SetRadius(2);
		blueFlare.SetEmissionRate(15);
		blueFlare.SetDecay(0.3f, 0.2f, 0);
		blueFlare.SetScale(4);
		blueFlare.SetIsContained(true);
		blueFlare.SetGraphic(KJParticleGraphic.Type.Streak);

		// hexBlast and BigHexBlast differ only in color and radius (20 against 40); HexShieldAt
		// and BigHexShieldAt copy them respectively.
		hexBlast = emitterObject.AddComponent<KJEmitter>();
		hexBlast.SetColor(new Color(0.2f, 0.6f, 1, 1), new Color(0, 0.3f, 1, 0.5f));
		hexBlast.SetRadius(20);
		hexBlast.SetChangeSize(true, false);
		hexBlast.SetDecay(0.6f, 0.25f, 0);
		hexBlast.SetScale(1.5f);
		hexBlast.SetGraphic(KJParticleGraphic.Type.Hex);
		hexBlast.SetExplosion(2, 0.15f);

		BigHexBlast = emitterObject.AddComponent<KJEmitter>();
		BigHexBlast.SetColor(new Color(0.3f, 0.8f, 0.3f, 1), new Color(0, 0.3f, 0.3f, 1));
		BigHexBlast.SetRadius(40);
		BigHexBlast.SetChangeSize(true, false);
		BigHexBlast.SetDecay(0.6f, 0.25f, 0);
		BigHexBlast.SetScale(1.5f);
		BigHexBlast.SetGraphic(KJParticleGraphic.Type.Hex);
		BigHexBlast.SetExplosion(2, 0.15f);

		shipBooster = emitterObject.AddComponent<KJEmitter>();
		shipBooster.SetColor(new Color(0.4f, 8f, 1, 1), new Color(0, 0.3f, 0.6f, 0.5f));
		shipBooster.SetRadius(1);
		shipBooster.SetDecay(0.4f, 0.35f, 0);
		shipBooster.SetScale(1.2f);
		shipBooster.SetPower(60, 30, 0);
		shipBooster.SetDirection(Mathf.PI, 0, 0);
		shipBooster.SetEmissionRate(20);
		shipBooster.SetGraphic(KJParticleGraphic.Type.Spark);
		shipBooster.SetConnectedMode(15);

		shipBoosterStay = emitterObject.AddComponent<KJEmitter>();
		shipBoosterStay.SetColor(new Color(0.7f, 8f, 1, 1), new Color(0.2f, 0.2f, 0.5f, 0.7f));
		shipBoosterStay.SetRadius(1);
		shipBoosterStay.SetDecay(0.3f, 0.15f, 0);
		shipBoosterStay.SetScale(1.5f);
		shipBoosterStay.SetEmissionRate(20);
		shipBoosterStay.SetGraphic(KJParticleGraphic.Type.Spark);

		standardTrail = emitterObject.AddComponent<KJEmitter>();
		standardTrail.SetColor(new Color(8f, 0.3f, 0.1f, 1), new Color(5f, 0.2f, 0, 0.5f));
		standardTrail.SetRadius(0);
		standardTrail.SetScale(0.5f);
		standardTrail.SetDecay(0.3f, 0.5f, 0);
		standardTrail.SetEmissionRate(10);
		standardTrail.SetGraphic(KJParticleGraphic.Type.Pixel);
		standardTrail.SetConnectedMode(30);
		standardTrail.SetPower(200, 100, 0);
		standardTrail.SetDirection(0, 0, 0);

		cargoTrail = emitterObject.AddComponent<KJEmitter>();
		cargoTrail.SetColor(new Color(1f, 0.4f, 0.2f, 1), new Color(0f, 0.2f, 1, 0.5f));
		cargoTrail.SetRadius(7);
		cargoTrail.SetScale(1f);
		cargoTrail.SetDecay(0.5f, 0.25f, 0);
		cargoTrail.SetEmissionRate(10);
		cargoTrail.SetGraphic(KJParticleGraphic.Type.Spark);
		cargoTrail.SetConnectedMode(6);

		missileTrail = emitterObject.AddComponent<KJEmitter>();
		missileTrail.SetColor(new Color(8f, 0.3f, 0.1f, 1), new Color(5f, 0.2f, 0, 0.5f));
		missileTrail.SetRadius(1);
		missileTrail.SetScale(1.5f);
		missileTrail.SetDecay(0.35f, 0.25f, 0);
		missileTrail.SetEmissionRate(12);
		missileTrail.SetGraphic(KJParticleGraphic.Type.Spark);
		missileTrail.SetConnectedMode(6);

		shockTrail = emitterObject.AddComponent<KJEmitter>();
		shockTrail.SetColor(new Color(8f, 0.3f, 0.1f, 1), new Color(5f, 0.2f, 0, 0.5f));
		shockTrail.SetRadius(1);
		shockTrail.SetScale(1);
		shockTrail.SetDecay(0.85f, 0.5f, 0);
		shockTrail.SetEmissionRate(20);
		shockTrail.SetGraphic(KJParticleGraphic.Type.Shock);
		shockTrail.SetConnectedMode(15);
		shockTrail.SetSpawnInDirection(true);

		lightShockTrail = emitterObject.AddComponent<KJEmitter>();
		lightShockTrail.SetColor(new Color(8f, 0.3f, 0.1f, 1), new Color(5f, 0.2f, 0, 0.5f));
		lightShockTrail.SetRadius(1);
		lightShockTrail.SetScale(1);
		lightShockTrail.SetDecay(0.5f, 0.25f, 0);
		lightShockTrail.SetEmissionRate(15);
		lightShockTrail.SetGraphic(KJParticleGraphic.Type.Shock);
		lightShockTrail.SetConnectedMode(15);
		lightShockTrail.SetSpawnInDirection(true);

		// lineTrail, lineTrail2 and laserTrail call no SetColor here, so their color is whatever
		// the emitter holds after this configuration.
		lineTrail = emitterObject.AddComponent<KJEmitter>();
		lineTrail.SetRadius(0);
		lineTrail.SetScale(1.5f);
		lineTrail.SetDecay(0.5f, 0.15f, 0);
		lineTrail.SetEmissionRate(0);
		lineTrail.SetGraphic(KJParticleGraphic.Type.Laser);
		lineTrail.SetConnectedMode(7);
		lineTrail.SetSpawnInDirection(true);
		lineTrail.SetPower(25, 25, 0);
		lineTrail.SetDirection(0, 0, 0);

		lineTrail2 = emitterObject.AddComponent<KJEmitter>();
		lineTrail2.SetRadius(0);
		lineTrail2.SetScale(2.3f);
		lineTrail2.SetDecay(0.5f, 0.15f, 0);
		lineTrail2.SetEmissionRate(0);
		lineTrail2.SetGraphic(KJParticleGraphic.Type.Laser);
		lineTrail2.SetConnectedMode(8);
		lineTrail2.SetSpawnInDirection(true);
		lineTrail2.SetPower(25, 25, 0);
		lineTrail2.SetDirection(0, 0, 0);

		laserTrail = emitterObject.AddComponent<KJEmitter>();
		laserTrail.SetRadius(0);
		laserTrail.SetChangeSize(false, false);
		laserTrail.SetScale(1);
		// Called with two arguments, unlike the three-argument SetDecay calls on most other
		// templates.
		laserTrail.SetDecay(0.08f, 0);
		laserTrail.SetEmissionRate(5);
		laserTrail.SetGraphic(KJParticleGraphic.Type.Laser);
		laserTrail.SetConnectedMode(4);
		laserTrail.SetSpawnInDirection(true);
		laserTrail.SetPower(10, 10, 0);
		laserTrail.SetDirection(0, 0, 0);
		laserTrail.SetEffectDelay(0.08f);

		waveTrail = emitterObject.AddComponent<KJEmitter>();
		waveTrail.SetColor(new Color(8f, 0.3f, 0.1f, 1), new Color(5f, 0.2f, 0, 0.5f));
		waveTrail.SetScale(0.65f);
		waveTrail.SetDecay(0.85f, 0.15f, 0);
		waveTrail.SetEmissionRate(15);
		waveTrail.SetChangeSize(true, false);
		waveTrail.SetPower(30, 15, 0);
		waveTrail.SetGraphic(KJParticleGraphic.Type.Wave);

		lightWaveTrail = emitterObject.AddComponent<KJEmitter>();
		lightWaveTrail.SetColor(new Color(8f, 0.3f, 0.1f, 1), new Color(5f, 0.2f, 0, 0.5f));
		lightWaveTrail.SetScale(0.65f);
		lightWaveTrail.SetDecay(0.4f, 0.1f, 0);
		lightWaveTrail.SetEmissionRate(8);
		lightWaveTrail.SetChangeSize(true, false);
		lightWaveTrail.SetPower(30, 15, 0);
		lightWaveTrail.SetGraphic(KJParticleGraphic.Type.Wave);

		// orbitTrail, shieldTrail and bigShieldTrail share power 0, the same SetOrbit arguments,
		// emission rate 40 and containment; they differ only in color and radius (25, 25 and 50).
		orbitTrail = emitterObject.AddComponent<KJEmitter>();
		orbitTrail.SetColor(new Color(1, 0.8f, 0.2f, 1), new Color(1, 0.3f, 0, 1));
		orbitTrail.SetRadius(25);
		orbitTrail.SetScale(1);
		orbitTrail.SetDecay(0.4f, 0.2f, 0);
		orbitTrail.SetEmissionRate(40);
		orbitTrail.SetGraphic(KJParticleGraphic.Type.Spark);
		orbitTrail.SetPower(0, 0, 0);
		orbitTrail.SetOrbit(0.15f, 2);
		orbitTrail.SetIsContained(true);

		shieldTrail = emitterObject.AddComponent<KJEmitter>();
		shieldTrail.SetColor(new Color(0.3f, 0.8f, 1, 1), new Color(0, 0.3f, 1, 1));
		shieldTrail.SetRadius(25);
		shieldTrail.SetScale(1);
		shieldTrail.SetDecay(0.4f, 0.2f, 0);
		shieldTrail.SetEmissionRate(40);
		shieldTrail.SetGraphic(KJParticleGraphic.Type.Spark);
		shieldTrail.SetPower(0, 0, 0);
		shieldTrail.SetOrbit(0.15f, 2);
		shieldTrail.SetIsContained(true);

		bigShieldTrail = emitterObject.AddComponent<KJEmitter>();
		bigShieldTrail.SetColor(new Color(0.3f, 0.8f, 0.3f, 1), new Color(0, 0.3f, 0.3f, 1));
		bigShieldTrail.SetRadius(50);
		bigShieldTrail.SetScale(1);
		bigShieldTrail.SetDecay(0.4f, 0.2f, 0);
		bigShieldTrail.SetEmissionRate(40);
		bigShieldTrail.SetGraphic(KJParticleGraphic.Type.Spark);
		bigShieldTrail.SetPower(0, 0, 0);
		bigShieldTrail.SetOrbit(0.15f, 2);
		bigShieldTrail.SetIsContained(true);

		// bgCloud and bgStar use the same radius, spawn box (600 by 200) and direction of π, and
		// differ in power, emission rate, graphic and offset.
		bgCloud = emitterObject.AddComponent<KJEmitter>();
		bgCloud.SetRadius(500);
		bgCloud.SetDecay(1.2f, 0);
		bgCloud.SetScale(4);
		bgCloud.SetDirection(Mathf.PI, 0, 0);
		bgCloud.SetColor(new Color(0.6f, 0.2f, 1, 0.25f), new Color(0.2f, 0.7f, 1, 0));
		bgCloud.SetEmissionRate(2);
		bgCloud.SetGraphic(KJParticleGraphic.Type.Cloud);
		bgCloud.SetPower(1300, 500, 0);
		bgCloud.SetChangeSize(false, false);
		bgCloud.SetSpawnBox(600, 200);
		bgCloud.SetOffset(Vector3.up*900);
		bgCloud.SetRandomRotation();

		bgStar = emitterObject.AddComponent<KJEmitter>();
		bgStar.SetRadius(500);
		bgStar.SetDecay(0.6f, 0.3f, 0);
		bgStar.SetScale(1.5f);
		bgStar.SetDirection(Mathf.PI, 0, 0);
		bgStar.SetColor(new Color(0.6f, 0.2f, 1, 1), new Color(0.2f, 0.7f, 1, 1));
		bgStar.SetEmissionRate(12);
		bgStar.SetOffset(new Vector3(0, 300, 0));
		bgStar.SetGraphic(KJParticleGraphic.Type.Pixel);
		bgStar.SetPower(900, 400, 0);
		bgStar.SetSpawnBox(600, 200);
		bgStar.SetOffset(Vector3.up*200);

		buffBurn = emitterObject.AddComponent<KJEmitter>();
		buffBurn.SetColor(new Color(1, 0.4f, 0.1f, 1), new Color(1, 0, 0, 0.5f));
		buffBurn.SetRadius(30);
		buffBurn.SetScale(0.5f);
		buffBurn.SetDecay(0.5f, 0.35f, 0);
		buffBurn.SetGraphic(KJParticleGraphic.Type.Burn);
		buffBurn.SetEmissionRate(15);

		buffAcid = emitterObject.AddComponent<KJEmitter>();
		buffAcid.SetColor(new Color(0.5f, 1, 0.15f, 1), new Color(0, 0.5f, 0, 1));
		buffAcid.SetRadius(60);
		buffAcid.SetScale(0.2f);
		buffAcid.SetDecay(0.5f, 0.35f, 0);
		buffAcid.SetGraphic(KJParticleGraphic.Type.Round);
		buffAcid.SetEmissionRate(15);

		buffStun = emitterObject.AddComponent<KJEmitter>();
		buffStun.SetColor(new Color(0.4f, 0.9f, 1, 1), new Color(0, 0.3f, 1, 1));
		buffStun.SetRadius(20);
		buffStun.SetScale(1);
		buffStun.SetDecay(0.25f, 0.15f, 0);
		buffStun.SetGraphic(KJParticleGraphic.Type.Stun);
		buffStun.SetEmissionRate(8);

		buffVoid = emitterObject.AddComponent<KJEmitter>();
		buffVoid.SetColor(new Color(1f, 0.7f, 1f, 1f), new Color(0.6f, 0f, 1f, 1f));
		buffVoid.SetRadius(20);
		buffVoid.SetScale(1);
		buffVoid.SetDecay(0.25f, 0.15f, 0);
		buffVoid.SetGraphic(KJParticleGraphic.Type.Stun);
		buffVoid.SetEmissionRate(8);

		// blackHole has the highest emission rate of all the templates (120), and it is the only
		// template set up with SetMotionConverge.
		blackHole = emitterObject.AddComponent<KJEmitter>();
		blackHole.SetColor(new Color(0.6f, 0, 1f, 1), new Color(1f, 0.7f, 1, 1));
		blackHole.SetRadius(25);
		blackHole.SetMotionConverge(400);
		blackHole.SetPower(50, 0, 0);
		blackHole.SetScale(1);
		blackHole.SetChangeSize(true, true);
		blackHole.SetEmissionRate(120);
		blackHole.SetDecay(0.5f, 0.15f, 0);
		blackHole.SetGraphic(KJParticleGraphic.Type.Spark);

		sonarTrail = emitterObject.AddComponent<KJEmitter>();
		sonarTrail.SetColor(new Color(1, 0.3f, 0.1f, 1), new Color(1f, 0.2f, 0f, 0));
		sonarTrail.SetScale(2);
		sonarTrail.SetDecay(1, 0.7f, 0);
		sonarTrail.SetChangeSize(true, true);
		sonarTrail.SetEmissionRate(20);
		sonarTrail.SetGraphic(KJParticleGraphic.Type.Sonar);
		sonarTrail.SetSpawnInDirection(true);

		lightSonarTrail = emitterObject.AddComponent<KJEmitter>();
		lightSonarTrail.SetColor(new Color(1, 0.3f, 0.1f, 1), new Color(1f, 0.2f, 0f, 0));
		lightSonarTrail.SetScale(2);
		lightSonarTrail.SetDecay(0.4f, 0.2f, 0);
		lightSonarTrail.SetChangeSize(true, true);
		lightSonarTrail.SetEmissionRate(9);
		lightSonarTrail.SetGraphic(KJParticleGraphic.Type.Sonar);
		lightSonarTrail.SetSpawnInDirection(true);

		engageTrail = emitterObject.AddComponent<KJEmitter>();
		engageTrail.SetColor(new Color(1, 0.3f, 0.1f, 1), new Color(1f, 0.2f, 0f, 0));
		engageTrail.SetScale(1.5f);
		engageTrail.SetDecay(0.6f, 0.2f, 0);
		engageTrail.SetEmissionRate(2);
		engageTrail.SetGraphic(KJParticleGraphic.Type.Sonar);
		engageTrail.SetSpawnInDirection(true);

		boxFlare = emitterObject.AddComponent<KJEmitter>();
		boxFlare.SetColor(new Color(1, 0.8f, 0.3f, 1), new Color(0.8f, 0, 0, 1));
		boxFlare.SetRadius(1);
		boxFlare.SetDecay(0.7f, 0.5f, 0);
		boxFlare.SetScale(1.2f);
		boxFlare.SetPower(200, 120, 0);
		boxFlare.SetDirection(0, 2*Mathf.PI, 0);
		boxFlare.SetEmissionRate(80);
		boxFlare.SetGraphic(KJParticleGraphic.Type.Spark);

		boxFireTrail = emitterObject.AddComponent<KJEmitter>();
		boxFireTrail.SetColor(new Color(1, 0.8f, 0.3f, 1), new Color(0.8f, 0, 0, 1));
		boxFireTrail.SetRadius(2);
		boxFireTrail.SetDecay(1f, 0.5f, 0);
		boxFireTrail.SetEmissionRate(40);
		boxFireTrail.SetGraphic(KJParticleGraphic.Type.Spark);

		rockTail = emitterObject.AddComponent<KJEmitter>();
		rockTail.SetColor(new Color(1, 0.5f, 0.2f, 1), new Color(1,0,0,1));
		rockTail.SetRadius(8);
		rockTail.SetScale(0.8f);
		rockTail.SetDecay(0.5f, 0.35f, 0);
		rockTail.SetGraphic(KJParticleGraphic.Type.Burn);
		rockTail.SetEmissionRate(20);
		rockTail.SetConnectedMode(10);

	}

	/// <summary>
	/// Plays the "MissileHit" sound and spawns one central and one flare blast, both tinted with
	/// the caller's colors, but no branches or debris.
	/// </summary>
	public static void SmallExplosionAt(Vector3 position, Color startColor, Color endColor){
		KJCanary.PlaySoundEffect("MissileHit", position, false);

		KJEmitter newBlast = KJActivePool.GetNewOf<KJEmitter>("KJEmitter");
		newBlast.CopyFromModel(Singleton.centralBlast);
		// The color is set after CopyFromModel so the caller's colors replace the template's
		// copied ones.
		newBlast.SetColor(startColor, endColor);
		newBlast.Explode(Vector3.zero, position);

		newBlast = KJActivePool.GetNewOf<KJEmitter>("KJEmitter");
		newBlast.CopyFromModel(Singleton.flareBlast);
		newBlast.SetColor(startColor, endColor);
		newBlast.Explode(Vector3.zero, position);
	}

	/// <summary>
	/// Both colors must be supplied for a recolor; if only one is given, or neither, the copy keeps
	/// hexBlast's blue colors.
	/// </summary>
	public static void HexShieldAt(Vector3 position, Nullable<Color> startColor = null, Nullable<Color> endColor = null){
		KJCanary.PlaySoundEffect("Shield", position, false);
		KJEmitter newBlast = KJActivePool.GetNewOf<KJEmitter>("KJEmitter");
		newBlast.CopyFromModel(Singleton.hexBlast);
		newBlast.Explode(Vector3.zero, position);
		if( startColor.HasValue && endColor.HasValue ){
			newBlast.SetColor(startColor.Value, endColor.Value);
		}
	}

	/// <summary>
	/// Behaves like HexShieldAt but copies BigHexBlast, whose radius is twice that of hexBlast and
	/// whose colors are green.
	/// </summary>
	public static void BigHexShieldAt(Vector3 position, Nullable<Color> startColor = null, Nullable<Color> endColor = null){
		KJCanary.PlaySoundEffect("Shield", position, false);
		KJEmitter newBlast = KJActivePool.GetNewOf<KJEmitter>("KJEmitter");
		newBlast.CopyFromModel(Singleton.BigHexBlast);
		newBlast.Explode(Vector3.zero, position);
		if( startColor.HasValue && endColor.HasValue ){
			newBlast.SetColor(startColor.Value, endColor.Value);
		}
	}

	/// <summary>
	/// Spawns a death explosion: a "Death" sound, one central and one flare blast, then optional
	/// branch blasts thrown in random directions, each with its own Debris piece when graphics are
	/// not set to low.
	/// </summary>
	public static void StandardExplosionAt(Vector3 position, string unitSprite = ""){
		KJCanary.PlaySoundEffect("Death", position, false);

		KJEmitter newBlast = KJActivePool.GetNewOf<KJEmitter>("KJEmitter");
		newBlast.CopyFromModel(Singleton.centralBlast);
		newBlast.Explode(Vector3.zero, position);

		newBlast = KJActivePool.GetNewOf<KJEmitter>("KJEmitter");
		newBlast.CopyFromModel(Singleton.flareBlast);
		newBlast.Explode(Vector3.zero, position);

		// Low graphics gives 2 branches, otherwise 3; the count is stored even when
		// Unit.canExplode is false and the loop below is skipped.
		timesToBlast = ProfileController.Singleton.lowGraphic ? 2 : 3;

		// When Unit.canExplode is false, only the sound, the central blast and the flare blast
		// appear.
		if( Unit.canExplode ){
			while( timesToBlast > 0 ){
				newBlast = KJActivePool.GetNewOf<KJEmitter>("KJEmitter");
				newBlast.CopyFromModel(Singleton.branchBlast);

				// A random angle in radians; together with force it gives a vector whose length
				// equals force.
				float angleIndex = UnityEngine.Random.Range(0, 2 * Mathf.PI);
				float force = UnityEngine.Random.Range(600f,1500f);
				// The sine goes to x and the cosine to y, so the angle is measured from +Y toward
				// +X; for example, an angle of π/2 with a force of 1000 gives (1000, 0, 0), and an
				// angle of 0 gives (0, 1000, 0).
				Vector3 direction = new Vector3( Mathf.Sin(angleIndex)*force, Mathf.Cos(angleIndex)*force, 0);

				// Branches pass the random vector as Explode's first argument, where the central
				// and flare parts pass Vector3.zero.
				newBlast.Explode(direction, position);
				if( !ProfileController.Singleton.lowGraphic ){
					// Each Debris piece gets the same position and vector as its branch blast,
					// together with the caller's sprite name.
					KJActivePool.GetNewOf<Debris>("Debris").Deploy(position, direction, unitSprite);
				}
				timesToBlast--;
			}
		}
	}

	/// <summary>
	/// Unlike StandardExplosionAt, this plays no sound, spawns no Debris, ignores Unit.canExplode
	/// and the low-graphics setting, and always throws exactly two branches.
	/// </summary>
	public static void MineExplosionAt(Vector3 position){
		KJEmitter newBlast = KJActivePool.GetNewOf<KJEmitter>("KJEmitter");
		newBlast.CopyFromModel(Singleton.centralBlast);
		newBlast.SetColor(mineColorStart, mineColorEnd);
		newBlast.Explode(Vector3.zero, position);

		newBlast = KJActivePool.GetNewOf<KJEmitter>("KJEmitter");
		newBlast.CopyFromModel(Singleton.flareBlast);
		newBlast.SetColor(mineColorStart, mineColorEnd);
		newBlast.Explode(Vector3.zero, position);

		// A local counter is used here instead of the static timesToBlast, so the branch count
		// stays fixed at two.
		for( int blastCount = 2; blastCount > 0; blastCount-- ){
			newBlast = KJActivePool.GetNewOf<KJEmitter>("KJEmitter");
			newBlast.CopyFromModel(Singleton.branchBlast);
			newBlast.SetColor(mineColorStart, mineColorEnd);
			// Same vector construction as in StandardExplosionAt: a random angle from +Y toward
			// +X, scaled by a force between 600 and 1500.
			float angleIndex = UnityEngine.Random.Range(0, 2 * Mathf.PI);
			float force = UnityEngine.Random.Range(600f,1500f);
			Vector3 direction = new Vector3( Mathf.Sin(angleIndex)*force, Mathf.Cos(angleIndex)*force, 0);

			newBlast.Explode(direction, position);
		}
	}
}
