/*
 * Builds a fixed catalogue of boss configurations and picks one for the current sector. Initialize
 * creates each configuration once, filling in its level range, image, movement mode, timing gaps,
 * life factor, turrets and soft spots, and the constructor appends every instance to the shared
 * allPatterns list. GetBossPatternForLevel filters allPatterns by ProfileController.SectorId and
 * sorts the matches into one list per boss family. It then chooses a family from the sector number
 * modulo 6 and lets the secret boss, secret raid and sector override flags replace that choice, in
 * that order of priority. Initialize must run before selection, because until then allPatterns is
 * empty and the named static fields are null.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One boss configuration holds its inclusive sector window, image name, movement mode, four attack
/// timing gaps, scaling multipliers, and its turret and soft spot lists. The static fields hold the
/// named instances that Initialize builds.
/// </summary>
public class BossPattern
{
	/// <summary>
	/// These stay null until Initialize runs. Selection compares allPatterns entries against them
	/// by reference to sort patterns into families.
	/// </summary>
	public static BossPattern DESTROYER_T0;
	public static BossPattern DESTROYER_T1A;
	public static BossPattern DESTROYER_T1B;
	public static BossPattern DESTROYER_T2;
	public static BossPattern CRUSHER_T0;
	public static BossPattern CRUSHER_T1A;
	public static BossPattern CRUSHER_T1B;
	public static BossPattern CRUSHER_T2;
	public static BossPattern GUARDIAN_T0;
	public static BossPattern GUARDIAN_T1A;
	public static BossPattern GUARDIAN_T1B;
	public static BossPattern GUARDIAN_T2;
	public static BossPattern OMEGA_T0;
	public static BossPattern TITAN_T0;
	public static BossPattern ORBITAL_T0;
	public static BossPattern ARBITER_T0;
	public static BossPattern DREADNOUGHT_T0;
	public static BossPattern DREADNOUGHT_T1;
	public static BossPattern DREADNOUGHT_T2;
	public static BossPattern DREADNOUGHT_T3;
	/// <summary>
	/// Inclusive lower bound of the sector window. It defaults to 0, so a pattern that never sets
	/// it matches from sector 0.
	/// </summary>
	public int minLevel;
	/// <summary>
	/// Defaults to Normal, the first enum member. The Guardian and Orbital patterns set Spin, and
	/// TITAN_T0 sets Encircle.
	/// </summary>
	public BossPattern.MoveMode moveMode;
	/// <summary>
	/// Filled only through AddSoftSpot during Initialize. Counts range from one spot (Destroyer,
	/// Omega) to five (GUARDIAN_T1A and GUARDIAN_T2: four arms plus the centre).
	/// </summary>
	public List<SoftSpotPattern> softSpotPatterns = new List<SoftSpotPattern>();
	/// <summary>
	/// Destroyer and Omega get two turrets each; every other pattern gets one.
	/// </summary>
	public List<TurretPattern> turretPatterns = new List<TurretPattern>();
	/// <summary>
	/// The gaps default to 2, 1, 5 and 3. A pattern that skips a setter keeps the default; for
	/// example, CRUSHER_T1A sets chain, switch and weapon but keeps cycleGapPause at 3.
	/// </summary>
	public float cycleGapChain = 2f;
	public float cycleGapWeapon = 1f;
	public float cycleGapSwitch = 5f;
	public float cycleGapPause = 3f;
	public float softSpotDuration = 3f;
	/// <summary>
	/// Initialize never sets armorFactor or damageFactor, so they stay 1. It sets lifeFactor on
	/// some patterns, from 0.6 for TITAN_T0 up to 1.5 for DREADNOUGHT_T3.
	/// </summary>
	public float armorFactor = 1f;
	public float lifeFactor = 1f;
	public float damageFactor = 1f;	
	/// <summary>
	/// Inclusive upper bound. It is int.MaxValue by default, so a pattern that leaves it unset has
	/// no ceiling.
	/// </summary>
	public int maxLevel = int.MaxValue;
	public string bossImageName = "Boss1";	
	public string name = "Boss name ";
	
	/// <summary>
	/// Every construction is added to allPatterns; there is no removal.
	/// </summary>
	public BossPattern()
	{
		allPatterns.Add(this);
	}
	
	/// <summary>
	/// Filled by the constructor in creation order. GetBossPatternForLevel walks it in that order,
	/// so each family list ends up in tier order.
	/// </summary>
	public static List<BossPattern> allPatterns = new List<BossPattern>();
	/// <summary>
	/// Appends with no duplicate check, so a spot added twice appears twice.
	/// </summary>
	public void AddSoftSpot (SoftSpotPattern softSpotPattern)
	{
		softSpotPatterns.Add(softSpotPattern);
	}
	
	public void AddTurret (TurretPattern turretPattern)
	{
		turretPatterns.Add(turretPattern);
	}
	
	/// <summary>
	/// Guards Initialize. Because the constructor registers every instance, a second full run would
	/// append a second set of patterns to allPatterns and rebind the static fields to the new
	/// copies.
	/// </summary>
	private static bool hasBeenInit = false;
	
	/// <summary>
	/// Builds every named pattern in a fixed order, Destroyer through Dreadnought, and that order
	/// becomes allPatterns' order. Each block sets name, image and sector window, adds turrets and
	/// soft spots, then overrides timing gaps or lifeFactor where needed.
	/// </summary>
	public static void Initialize ()
	{
		if (hasBeenInit)
		{
			return;
		}
		
		hasBeenInit = true;
		
		// Level 1–10 Destroyer: two turrets that differ only in the sign of the second argument,
		// plus one soft spot with the standard weapon. The later Destroyer tiers repeat this
		// layout and change only the spot radius (50, 45, 45, 40) and the timing gaps.
		DESTROYER_T0 = new BossPattern();
		DESTROYER_T0.name = "DESTROYER_T0";
		DESTROYER_T0.bossImageName = "Boss1";
		DESTROYER_T0.minLevel = 1;
		DESTROYER_T0.maxLevel = 10;
		DESTROYER_T0.AddTurret(new TurretPattern(130, 1.72079623f, BossWeaponPattern.DestoryerSpecial));
		DESTROYER_T0.AddTurret(new TurretPattern(130, -1.72079623f, BossWeaponPattern.DestoryerSpecial));
		SoftSpotPattern standardSSP1 = new SoftSpotPattern();
		standardSSP1.bossWeaponPattern = BossWeaponPattern.DestoryerStandard;
		standardSSP1.radius = 50;
		standardSSP1.direction = Mathf.PI;
		standardSSP1.distance = 24;
		DESTROYER_T0.cycleGapChain = 2.5f;
		DESTROYER_T0.cycleGapWeapon = 2f;
		DESTROYER_T0.cycleGapSwitch = 6;
		DESTROYER_T0.cycleGapPause = 4f;
		DESTROYER_T0.AddSoftSpot(standardSSP1);
		
		// DESTROYER_T1A and DESTROYER_T1B share the 11–50 window, so from sector 11 to 50 both
		// enter the Destroyer list and KJDice.RandomMemberOf receives both. T1A uses weapon gap 1,
		// switch 3 and pause 2; T1B uses weapon gap 2, switch 2 and pause 4.
		DESTROYER_T1A = new BossPattern();
		DESTROYER_T1A.name = "DESTROYER_T1A";
		DESTROYER_T1A.bossImageName = "Boss1";
		DESTROYER_T1A.minLevel = 11;
		DESTROYER_T1A.maxLevel = 50;
		DESTROYER_T1A.AddTurret(new TurretPattern(130, 1.72079623f, BossWeaponPattern.DestoryerSpecial));
		DESTROYER_T1A.AddTurret(new TurretPattern(130, -1.72079623f, BossWeaponPattern.DestoryerSpecial));
		standardSSP1 = new SoftSpotPattern();
		standardSSP1.bossWeaponPattern = BossWeaponPattern.DestoryerStandard;
		standardSSP1.radius = 45;
		standardSSP1.direction = Mathf.PI;
		standardSSP1.distance = 24;
		DESTROYER_T1A.cycleGapChain = 2.5f;
		DESTROYER_T1A.cycleGapWeapon = 1f;
		DESTROYER_T1A.cycleGapSwitch = 3f;
		DESTROYER_T1A.cycleGapPause = 2f;
		DESTROYER_T1A.AddSoftSpot(standardSSP1);
		
		DESTROYER_T1B = new BossPattern();
		DESTROYER_T1B.name = "DESTROYER_T1B";
		DESTROYER_T1B.bossImageName = "Boss1";
		DESTROYER_T1B.minLevel = 11;
		DESTROYER_T1B.maxLevel = 50;
		DESTROYER_T1B.AddTurret(new TurretPattern(130, 1.72079623f, BossWeaponPattern.DestoryerSpecial));
		DESTROYER_T1B.AddTurret(new TurretPattern(130, -1.72079623f, BossWeaponPattern.DestoryerSpecial));
		standardSSP1 = new SoftSpotPattern();
		standardSSP1.bossWeaponPattern = BossWeaponPattern.DestoryerStandard;
		standardSSP1.radius = 45;
		standardSSP1.direction = Mathf.PI;
		standardSSP1.distance = 24;
		DESTROYER_T1B.cycleGapChain = 2.5f;
		DESTROYER_T1B.cycleGapWeapon = 2f;
		DESTROYER_T1B.cycleGapSwitch = 2f;
		DESTROYER_T1B.cycleGapPause = 4f;
		DESTROYER_T1B.AddSoftSpot(standardSSP1);
		
		// Covers sectors 51 to 999 with the smallest spot (radius 40) and the shortest weapon gap
		// of any pattern, 0.75.
		DESTROYER_T2 = new BossPattern();
		DESTROYER_T2.name = "DESTROYER_T2";
		DESTROYER_T2.bossImageName = "Boss1";
		DESTROYER_T2.minLevel = 51;
		DESTROYER_T2.maxLevel = 999;
		DESTROYER_T2.AddTurret(new TurretPattern(130, 1.72079623f, BossWeaponPattern.DestoryerSpecial));
		DESTROYER_T2.AddTurret(new TurretPattern(130, -1.72079623f, BossWeaponPattern.DestoryerSpecial));
		standardSSP1 = new SoftSpotPattern();
		standardSSP1.bossWeaponPattern = BossWeaponPattern.DestoryerStandard;
		standardSSP1.radius = 40;
		standardSSP1.direction = Mathf.PI;
		standardSSP1.distance = 24;
		DESTROYER_T2.cycleGapChain = 2.5f;
		DESTROYER_T2.cycleGapWeapon = 0.75f;
		DESTROYER_T2.cycleGapSwitch = 6f;
		DESTROYER_T2.cycleGapPause = 4f;
		DESTROYER_T2.AddSoftSpot(standardSSP1);
		
		// Crusher tier 0 has two arm spots mirrored at plus and minus 1.4557964. Each arm is
		// cycling, manual and tied to the weapon cycle, with lifeFactor 0.5 on the spot itself,
		// plus one standard-weapon turret; the boss's own lifeFactor is 0.8.
		CRUSHER_T0 = new BossPattern();
		CRUSHER_T0.name = "CRUSHER_T0";
		CRUSHER_T0.bossImageName = "Boss2";
		CRUSHER_T0.minLevel = 1;
		CRUSHER_T0.maxLevel = 10;
		CRUSHER_T0.lifeFactor = 0.8f;
		SoftSpotPattern crusherArm = new SoftSpotPattern();
		crusherArm.bossWeaponPattern = BossWeaponPattern.CrusherSpecial;
		crusherArm.cycleWithWeapon = true;
		crusherArm.isCycling = true;
		crusherArm.isManual = true;
		crusherArm.direction = 1.4557964f;
		crusherArm.distance = 98;
		crusherArm.lifeFactor = 0.5f;
		crusherArm.radius = 25;
		CRUSHER_T0.AddSoftSpot(crusherArm);
		
		crusherArm = new SoftSpotPattern();
		crusherArm.bossWeaponPattern = BossWeaponPattern.CrusherSpecial;
		crusherArm.cycleWithWeapon = true;
		crusherArm.isCycling = true;
		crusherArm.isManual = true;
		crusherArm.direction = -1.4557964f;
		crusherArm.distance = 98;
		crusherArm.lifeFactor = 0.5f;
		crusherArm.radius = 25;
		CRUSHER_T0.AddSoftSpot(crusherArm);
		CRUSHER_T0.cycleGapChain =1f;
		CRUSHER_T0.cycleGapWeapon = 2f;
		CRUSHER_T0.cycleGapSwitch = 1f;
		CRUSHER_T0.cycleGapPause = 3f;
		CRUSHER_T0.AddTurret(new TurretPattern(30f, Mathf.PI, BossWeaponPattern.CrusherStandard));
		
		
		// CRUSHER_T1A sets no cycleGapPause, so it keeps the default of 3; CRUSHER_T1B and
		// CRUSHER_T2 do the same.
		CRUSHER_T1A = new BossPattern();
		CRUSHER_T1A.name = "CRUSHER_T1A";
		CRUSHER_T1A.bossImageName = "Boss2";
		CRUSHER_T1A.minLevel = 11;
		CRUSHER_T1A.maxLevel = 50;
		CRUSHER_T1A.lifeFactor = 0.8f;
		 crusherArm = new SoftSpotPattern();
		crusherArm.bossWeaponPattern = BossWeaponPattern.CrusherSpecial;
		crusherArm.cycleWithWeapon = true;
		crusherArm.isCycling = true;
		crusherArm.isManual = true;
		crusherArm.direction = 1.4557964f;
		crusherArm.distance = 98;
		crusherArm.lifeFactor = 0.5f;
		crusherArm.radius = 25;
		CRUSHER_T1A.AddSoftSpot(crusherArm);
		
		crusherArm = new SoftSpotPattern();
		crusherArm.bossWeaponPattern = BossWeaponPattern.CrusherSpecial;
		crusherArm.cycleWithWeapon = true;
		crusherArm.isCycling = true;
		crusherArm.isManual = true;
		crusherArm.direction = -1.4557964f;
		crusherArm.distance = 98;
		crusherArm.lifeFactor = 0.5f;
		crusherArm.radius = 25;
		CRUSHER_T1A.AddSoftSpot(crusherArm);
		CRUSHER_T1A.cycleGapChain = 1f;
		CRUSHER_T1A.cycleGapSwitch = 7f;
		CRUSHER_T1A.cycleGapWeapon = 1f;
		CRUSHER_T1A.AddTurret(new TurretPattern(30f, Mathf.PI, BossWeaponPattern.CrusherStandard));
		
		// Differs from T1A by giving its arms CrusherStandard instead of CrusherSpecial, lowering
		// lifeFactor to 0.7 and halving the weapon gap to 0.5.
		CRUSHER_T1B = new BossPattern();
		CRUSHER_T1B.name = "CRUSHER_T1B";
		CRUSHER_T1B.bossImageName = "Boss2";
		CRUSHER_T1B.minLevel = 11;
		CRUSHER_T1B.maxLevel = 50;
		CRUSHER_T1B.lifeFactor = 0.7f;
		crusherArm = new SoftSpotPattern();
		crusherArm.bossWeaponPattern = BossWeaponPattern.CrusherStandard;
		crusherArm.cycleWithWeapon = true;
		crusherArm.isCycling = true;
		crusherArm.isManual = true;
		crusherArm.direction = 1.4557964f;
		crusherArm.distance = 98;
		crusherArm.lifeFactor = 0.5f;
		crusherArm.radius = 25;
		CRUSHER_T1B.AddSoftSpot(crusherArm);
		
		crusherArm = new SoftSpotPattern();
		crusherArm.bossWeaponPattern = BossWeaponPattern.CrusherStandard;
		crusherArm.cycleWithWeapon = true;
		crusherArm.isCycling = true;
		crusherArm.isManual = true;
		crusherArm.direction = -1.4557964f;
		crusherArm.distance = 98;
		crusherArm.lifeFactor = 0.5f;
		crusherArm.radius = 25;
		CRUSHER_T1B.AddSoftSpot(crusherArm);
		CRUSHER_T1B.cycleGapChain = 1f;
		CRUSHER_T1B.cycleGapSwitch = 5f;
		CRUSHER_T1B.cycleGapWeapon = 0.5f;
		CRUSHER_T1B.AddTurret(new TurretPattern(30f, Mathf.PI, BossWeaponPattern.CrusherStandard));
		
		
		// Returns to CrusherSpecial arms, keeps lifeFactor 0.7 and has the shortest Crusher chain
		// gap, 0.5.
		CRUSHER_T2 = new BossPattern();
		CRUSHER_T2.name = "CRUSHER_T2";
		CRUSHER_T2.bossImageName = "Boss2";
		CRUSHER_T2.minLevel = 51;
		CRUSHER_T2.maxLevel = 999;
		CRUSHER_T2.lifeFactor = 0.7f;
		crusherArm = new SoftSpotPattern();
		crusherArm.bossWeaponPattern = BossWeaponPattern.CrusherSpecial;
		crusherArm.cycleWithWeapon = true;
		crusherArm.isCycling = true;
		crusherArm.isManual = true;
		crusherArm.direction = 1.4557964f;
		crusherArm.distance = 98;
		crusherArm.lifeFactor = 0.5f;
		crusherArm.radius = 25;
		CRUSHER_T2.AddSoftSpot(crusherArm);
		
		crusherArm = new SoftSpotPattern();
		crusherArm.bossWeaponPattern = BossWeaponPattern.CrusherSpecial;
		crusherArm.cycleWithWeapon = true;
		crusherArm.isCycling = true;
		crusherArm.isManual = true;
		crusherArm.direction = -1.4557964f;
		crusherArm.distance = 98;
		crusherArm.lifeFactor = 0.5f;
		crusherArm.radius = 25;
		CRUSHER_T2.AddSoftSpot(crusherArm);
		CRUSHER_T2.cycleGapChain = .5f;
		CRUSHER_T2.cycleGapSwitch = 4f;
		CRUSHER_T2.cycleGapWeapon = 1f;
		CRUSHER_T2.AddTurret(new TurretPattern(30f, Mathf.PI, BossWeaponPattern.CrusherStandard));
		
		
		// All Guardian tiers spin. T0 places two GuardianArm spots at π·0.5 and π·1.5, each with
		// reweaponPool set in addition to the cycling, manual and weapon-linked flags.
		GUARDIAN_T0 = new BossPattern();
		GUARDIAN_T0.name = "GUARDIAN_T0";
		GUARDIAN_T0.bossImageName = "Boss3";
		GUARDIAN_T0.minLevel = 1;
		GUARDIAN_T0.maxLevel = 10;
		GUARDIAN_T0.moveMode = MoveMode.Spin;
		SoftSpotPattern guardianCore = new SoftSpotPattern();
		guardianCore.bossWeaponPattern = BossWeaponPattern.GuardianArm;
		guardianCore.cycleWithWeapon = true;
		guardianCore.isCycling = true;
		guardianCore.isManual = true;
		guardianCore.reweaponPool = true;
		guardianCore.direction = Mathf.PI * 0.5f;
		guardianCore.distance = 97;
		guardianCore.lifeFactor = 0.25f;
		guardianCore.radius = 25;
		GUARDIAN_T0.AddSoftSpot(guardianCore);
		guardianCore = new SoftSpotPattern();
		guardianCore.bossWeaponPattern = BossWeaponPattern.GuardianArm;
		guardianCore.cycleWithWeapon = true;
		guardianCore.isCycling = true;
		guardianCore.isManual = true;
		guardianCore.reweaponPool = true;
		guardianCore.direction = Mathf.PI * 1.5f;
		guardianCore.distance = 97;
		guardianCore.lifeFactor = 0.25f;
		guardianCore.radius = 25;
		GUARDIAN_T0.AddSoftSpot(guardianCore);
		
		// This centre spot sets only radius 40 and isCycling, so its weapon, direction, distance
		// and other flags keep SoftSpotPattern's defaults. The same spot closes every Guardian
		// tier.
		guardianCore = new SoftSpotPattern();
		guardianCore.radius = 40;
		guardianCore.isCycling = true;
		GUARDIAN_T0.AddSoftSpot(guardianCore);
		
		GUARDIAN_T0.cycleGapChain = 1f;
		GUARDIAN_T0.cycleGapWeapon = 2f;
		GUARDIAN_T0.cycleGapSwitch = 1.5f;
		GUARDIAN_T0.AddTurret(new TurretPattern(0, 0, BossWeaponPattern.GuardianMainCore));
		
		// Four arms at 0, π·0.5, π and π·1.5. This is the only Guardian tier whose arms set
		// cycleWithWeapon to false.
		GUARDIAN_T1A = new BossPattern();
		GUARDIAN_T1A.name = "GUARDIAN_T1A";
		GUARDIAN_T1A.bossImageName = "Boss3";
		GUARDIAN_T1A.minLevel = 11;
		GUARDIAN_T1A.maxLevel = 50;
		GUARDIAN_T1A.moveMode = MoveMode.Spin;
		guardianCore = new SoftSpotPattern();
		guardianCore.bossWeaponPattern = BossWeaponPattern.GuardianArm;
		guardianCore.cycleWithWeapon = false;
		guardianCore.isCycling = true;
		guardianCore.isManual = true;
		guardianCore.reweaponPool = true;
		guardianCore.direction = 0f;
		guardianCore.distance = 97;
		guardianCore.lifeFactor = 0.25f;
		guardianCore.radius = 25;
		GUARDIAN_T1A.AddSoftSpot(guardianCore);
		guardianCore = new SoftSpotPattern();
		guardianCore.bossWeaponPattern = BossWeaponPattern.GuardianArm;
		guardianCore.cycleWithWeapon = false;
		guardianCore.isCycling = true;
		guardianCore.isManual = true;
		guardianCore.reweaponPool = true;
		guardianCore.direction = Mathf.PI * 0.5f;
		guardianCore.distance = 97;
		guardianCore.lifeFactor = 0.25f;
		guardianCore.radius = 25;
		GUARDIAN_T1A.AddSoftSpot(guardianCore);
		guardianCore = new SoftSpotPattern();
		guardianCore.bossWeaponPattern = BossWeaponPattern.GuardianArm;
		guardianCore.cycleWithWeapon = false;
		guardianCore.isCycling = true;
		guardianCore.isManual = true;
		guardianCore.reweaponPool = true;
		guardianCore.direction = Mathf.PI ;
		guardianCore.distance = 97;
		guardianCore.lifeFactor = 0.25f;
		guardianCore.radius = 25;
		GUARDIAN_T1A.AddSoftSpot(guardianCore);
		
		guardianCore = new SoftSpotPattern();
		guardianCore.bossWeaponPattern = BossWeaponPattern.GuardianArm;
		guardianCore.cycleWithWeapon = false;
		guardianCore.isCycling = true;
		guardianCore.isManual = true;
		guardianCore.reweaponPool = true;
		guardianCore.direction = Mathf.PI * 1.5f;
		guardianCore.distance = 97;
		guardianCore.lifeFactor = 0.25f;
		guardianCore.radius = 25;
		GUARDIAN_T1A.AddSoftSpot(guardianCore);
		
		guardianCore = new SoftSpotPattern();
		guardianCore.radius = 40;
		guardianCore.isCycling = true;
		GUARDIAN_T1A.AddSoftSpot(guardianCore);
		GUARDIAN_T1A.AddTurret(new TurretPattern(0, 0, BossWeaponPattern.GuardianMainCore));
		GUARDIAN_T1A.cycleGapChain = 1f;
		GUARDIAN_T1A.cycleGapWeapon = 1.5f;
		GUARDIAN_T1A.cycleGapSwitch = 3f;
		GUARDIAN_T1A.cycleGapPause = 1.5f;
		// softSpotDuration is set only here, to 3, the same as its default.
		GUARDIAN_T1A.softSpotDuration = 3;
		
		// Three arms at π, π·0.5 and π·1.5, with a switch gap of 7, the longest among the Guardian
		// tiers, which T2 also uses.
		GUARDIAN_T1B = new BossPattern();
		GUARDIAN_T1B.name = "GUARDIAN_T1B";
		GUARDIAN_T1B.bossImageName = "Boss3";
		GUARDIAN_T1B.minLevel = 11;
		GUARDIAN_T1B.maxLevel = 50;
		GUARDIAN_T1B.moveMode = MoveMode.Spin;
		guardianCore = new SoftSpotPattern();
		guardianCore.bossWeaponPattern = BossWeaponPattern.GuardianArm;
		guardianCore.cycleWithWeapon = true;
		guardianCore.isCycling = true;
		guardianCore.isManual = true;
		guardianCore.reweaponPool = true;
		guardianCore.direction = Mathf.PI;
		guardianCore.distance = 97;
		guardianCore.lifeFactor = 0.25f;
		guardianCore.radius = 25;
		GUARDIAN_T1B.AddSoftSpot(guardianCore);
		guardianCore = new SoftSpotPattern();
		guardianCore.bossWeaponPattern = BossWeaponPattern.GuardianArm;
		guardianCore.cycleWithWeapon = true;
		guardianCore.isCycling = true;
		guardianCore.isManual = true;
		guardianCore.reweaponPool = true;
		guardianCore.direction = Mathf.PI * 0.5f;
		guardianCore.distance = 97;
		guardianCore.lifeFactor = 0.25f;
		guardianCore.radius = 25;
		GUARDIAN_T1B.AddSoftSpot(guardianCore);
		guardianCore = new SoftSpotPattern();
		guardianCore.bossWeaponPattern = BossWeaponPattern.GuardianArm;
		guardianCore.cycleWithWeapon = true;
		guardianCore.isCycling = true;
		guardianCore.isManual = true;
		guardianCore.reweaponPool = true;
		guardianCore.direction = Mathf.PI * 1.5f;
		guardianCore.distance = 97;
		guardianCore.lifeFactor = 0.25f;
		guardianCore.radius = 25;
		GUARDIAN_T1B.AddSoftSpot(guardianCore);
		
		guardianCore = new SoftSpotPattern();
		guardianCore.radius = 40;
		guardianCore.isCycling = true;
		GUARDIAN_T1B.AddSoftSpot(guardianCore);
		
		GUARDIAN_T1B.cycleGapChain = 1.5f;
		GUARDIAN_T1B.cycleGapWeapon = 1.5f;
		GUARDIAN_T1B.cycleGapSwitch = 7f;
		GUARDIAN_T1B.AddTurret(new TurretPattern(0, 0, BossWeaponPattern.GuardianMainCore));
		
		// Four weapon-linked arms at the same angles as T1A, with chain and weapon gaps of 1.25.
		GUARDIAN_T2 = new BossPattern();
		GUARDIAN_T2.name = "GUARDIAN_T2";
		GUARDIAN_T2.bossImageName = "Boss3";
		GUARDIAN_T2.minLevel = 51;
		GUARDIAN_T2.maxLevel = 999;
		GUARDIAN_T2.moveMode = MoveMode.Spin;
		guardianCore = new SoftSpotPattern();
		guardianCore.bossWeaponPattern = BossWeaponPattern.GuardianArm;
		guardianCore.cycleWithWeapon = true;
		guardianCore.isCycling = true;
		guardianCore.isManual = true;
		guardianCore.reweaponPool = true;
		guardianCore.direction = 0f;
		guardianCore.distance = 97;
		guardianCore.lifeFactor = 0.25f;
		guardianCore.radius = 25;
		GUARDIAN_T2.AddSoftSpot(guardianCore);
		guardianCore = new SoftSpotPattern();
		guardianCore.bossWeaponPattern = BossWeaponPattern.GuardianArm;
		guardianCore.cycleWithWeapon = true;
		guardianCore.isCycling = true;
		guardianCore.isManual = true;
		guardianCore.reweaponPool = true;
		guardianCore.direction = Mathf.PI * 0.5f;
		guardianCore.distance = 97;
		guardianCore.lifeFactor = 0.25f;
		guardianCore.radius = 25;
		GUARDIAN_T2.AddSoftSpot(guardianCore);
		guardianCore = new SoftSpotPattern();
		guardianCore.bossWeaponPattern = BossWeaponPattern.GuardianArm;
		guardianCore.cycleWithWeapon = true;
		guardianCore.isCycling = true;
		guardianCore.isManual = true;
		guardianCore.reweaponPool = true;
		guardianCore.direction = Mathf.PI;
		guardianCore.distance = 97;
		guardianCore.lifeFactor = 0.25f;
		guardianCore.radius = 25;
		GUARDIAN_T2.AddSoftSpot(guardianCore);
		
		guardianCore = new SoftSpotPattern();
		guardianCore.bossWeaponPattern = BossWeaponPattern.GuardianArm;
		guardianCore.cycleWithWeapon = true;
		guardianCore.isCycling = true;
		guardianCore.isManual = true;
		guardianCore.reweaponPool = true;
		guardianCore.direction = Mathf.PI*1.5f;
		guardianCore.distance = 97;
		guardianCore.lifeFactor = 0.25f;
		guardianCore.radius = 25;
		GUARDIAN_T2.AddSoftSpot(guardianCore);
		
		guardianCore = new SoftSpotPattern();
		guardianCore.radius = 40;
		guardianCore.isCycling = true;
		GUARDIAN_T2.AddSoftSpot(guardianCore);
		GUARDIAN_T2.cycleGapChain = 1.25f;
		GUARDIAN_T2.cycleGapWeapon = 1.25f;
		GUARDIAN_T2.cycleGapSwitch = 7f;
		GUARDIAN_T2.AddTurret(new TurretPattern(0, 0, BossWeaponPattern.GuardianMainCore));
		
		// Spans sectors 1–999 and is the only entry that can fill the Omega list, which remainder
		// 4 and override 4 pick from.
		OMEGA_T0 = new BossPattern();
		OMEGA_T0.name = "OMEGA_T0";
		OMEGA_T0.bossImageName = "Boss4";
		OMEGA_T0.minLevel = 1;
		OMEGA_T0.maxLevel = 999;
		OMEGA_T0.lifeFactor = 1f;
		// The two turrets differ only in the sign of the second argument, like the Destroyer pair.
		OMEGA_T0.AddTurret(new TurretPattern(92, 2.2707963f , BossWeaponPattern.OmegaTurret));
		OMEGA_T0.AddTurret(new TurretPattern(92, -2.2707963f , BossWeaponPattern.OmegaTurret));

		SoftSpotPattern omegaWeapon = new SoftSpotPattern();
		omegaWeapon.bossWeaponPattern = BossWeaponPattern.OmegaWeapon;
		omegaWeapon.radius = 50;
		omegaWeapon.direction = Mathf.PI;
		omegaWeapon.distance = 28;
		omegaWeapon.cycleWithWeapon = false;
		omegaWeapon.isCycling = true;
		// The only soft spot in the catalogue that sets isManual to false explicitly.
		omegaWeapon.isManual = false;
		OMEGA_T0.cycleGapChain = 1f;
		OMEGA_T0.cycleGapWeapon = 1f;
		OMEGA_T0.cycleGapSwitch = 2.5f;
		OMEGA_T0.cycleGapPause = 2.5f;
		OMEGA_T0.AddSoftSpot(omegaWeapon);
		
		// Spans 1–9999, but selection removes it from the general list and it is returned only
		// when ProfileController.secretBoss is set.
		TITAN_T0 = new BossPattern();
		TITAN_T0.name = "TITAN_T0";
		TITAN_T0.bossImageName = "Boss5";
		TITAN_T0.minLevel = 1;
		TITAN_T0.maxLevel = 9999;	
		TITAN_T0.lifeFactor = 0.6f;
		
		SoftSpotPattern titanWeapon = new SoftSpotPattern();
		titanWeapon.bossWeaponPattern = BossWeaponPattern.TitanWeapon;
		titanWeapon.radius = 50;
		titanWeapon.direction = Mathf.PI;
		titanWeapon.distance = 53;
		titanWeapon.cycleWithWeapon = true;
		titanWeapon.isCycling = true;
		titanWeapon.isManual = true;
		titanWeapon.reweaponPool = true;
		TITAN_T0.AddSoftSpot(titanWeapon);
		
		// Matches the first spot except in distance: -68 here against 53.
		titanWeapon = new SoftSpotPattern();
		titanWeapon.bossWeaponPattern = BossWeaponPattern.TitanWeapon;
		titanWeapon.radius = 50;
		titanWeapon.direction = Mathf.PI;
		titanWeapon.distance = -68;
		titanWeapon.cycleWithWeapon = true;
		titanWeapon.isCycling = true;
		titanWeapon.isManual = true;
		titanWeapon.reweaponPool = true;
		TITAN_T0.AddSoftSpot(titanWeapon);
		
		TITAN_T0.cycleGapChain = 2f;
		TITAN_T0.cycleGapWeapon = 1f;
		TITAN_T0.cycleGapSwitch = 5f;
		TITAN_T0.cycleGapPause = 4f;
		TITAN_T0.AddTurret(new TurretPattern(0, 0, BossWeaponPattern.TitanTurret));
		// The only pattern set to Encircle.
		TITAN_T0.moveMode = MoveMode.Encircle;
	
		// Starts at sector 0, so sector 0 (0 % 6 is 0) and every multiple of 6 up to 996 resolve
		// to it through the remainder switch.
		ORBITAL_T0 = new BossPattern();
		ORBITAL_T0.name = "ORBITAL_T0";
		ORBITAL_T0.bossImageName = "Boss6";
		ORBITAL_T0.minLevel = 0;
		ORBITAL_T0.maxLevel = 999;
		ORBITAL_T0.moveMode = MoveMode.Spin;
		
		SoftSpotPattern orbitaArm= new SoftSpotPattern();
		orbitaArm.bossWeaponPattern = BossWeaponPattern.OrbitaArm;
		orbitaArm.cycleWithWeapon = true;
		orbitaArm.isCycling = true;
		orbitaArm.isManual = true;
		orbitaArm.reweaponPool = true;
		orbitaArm.direction = 1.04300881f; //60
		orbitaArm.distance = 112;
		orbitaArm.radius = 25;
		ORBITAL_T0.AddSoftSpot(orbitaArm);
		
		orbitaArm= new SoftSpotPattern();
		orbitaArm.bossWeaponPattern = BossWeaponPattern.OrbitaArm;
		orbitaArm.cycleWithWeapon = true;
		orbitaArm.isCycling = true;
		orbitaArm.isManual = true;
		orbitaArm.reweaponPool = true;
		orbitaArm.direction = Mathf.PI; //180
		// The middle arm uses distance 113, while the other two use 112.
		orbitaArm.distance = 113;
		orbitaArm.radius = 25;
		ORBITAL_T0.AddSoftSpot(orbitaArm);
		
		orbitaArm= new SoftSpotPattern();
		orbitaArm.bossWeaponPattern = BossWeaponPattern.OrbitaArm;
		orbitaArm.cycleWithWeapon = true;
		orbitaArm.isCycling = true;
		orbitaArm.isManual = true;
		orbitaArm.reweaponPool = true;
		orbitaArm.direction = 5.23389339f; //300
		orbitaArm.distance = 112;
		orbitaArm.radius = 25;
		ORBITAL_T0.AddSoftSpot(orbitaArm);
		
		ORBITAL_T0.cycleGapChain = 2f;
		ORBITAL_T0.cycleGapWeapon = 2f;
		ORBITAL_T0.cycleGapSwitch = 5f;
		ORBITAL_T0.cycleGapPause = 4f;
		ORBITAL_T0.AddTurret(new TurretPattern(0, 0, BossWeaponPattern.OrbitaCore));
		
		// Spans 0–999 and alone fills the Arbiter list, used for remainder 5. Its two turret spots
		// sit at π·0.5 + 0.2 and its negative.
		ARBITER_T0 = new BossPattern();
		ARBITER_T0.name = "ARBITER_T0";
		ARBITER_T0.bossImageName = "Boss7";
		ARBITER_T0.minLevel = 0;
		ARBITER_T0.maxLevel = 999;
		ARBITER_T0.lifeFactor = 0.7f;
		SoftSpotPattern chainTurretBoss = new SoftSpotPattern();
		chainTurretBoss.bossWeaponPattern = BossWeaponPattern.ArbiterTurret;
		chainTurretBoss.cycleWithWeapon = true;
		chainTurretBoss.isCycling = true;
		chainTurretBoss.isManual = true;
		chainTurretBoss.direction = Mathf.PI * 0.5f +0.2f;
		chainTurretBoss.distance = 66;
		chainTurretBoss.lifeFactor = 0.5f;
		chainTurretBoss.radius = 25;
		ARBITER_T0.AddSoftSpot(chainTurretBoss);
		chainTurretBoss = new SoftSpotPattern();
		chainTurretBoss.bossWeaponPattern = BossWeaponPattern.ArbiterTurret;
		chainTurretBoss.cycleWithWeapon = true;
		chainTurretBoss.isCycling = true;
		chainTurretBoss.isManual = true;
		chainTurretBoss.direction = -Mathf.PI * 0.5f -0.2f;
		chainTurretBoss.distance = 66;
		chainTurretBoss.lifeFactor = 0.5f;
		chainTurretBoss.radius = 25;
		ARBITER_T0.AddSoftSpot(chainTurretBoss);
		ARBITER_T0.cycleGapChain = 2f;
		ARBITER_T0.cycleGapWeapon = 1f;
		ARBITER_T0.cycleGapSwitch = 5f;
		ARBITER_T0.cycleGapPause = 4f;
		ARBITER_T0.AddTurret(new TurretPattern(30f, Mathf.PI, BossWeaponPattern.ArbiterCore));
		
		
		// The four Dreadnought tiers share one layout: two spots at plus and minus 1.3707963 and
		// distance 100, plus a core turret. Each tier swaps in its numbered weapons and raises
		// lifeFactor by 0.1, from 1.2 to 1.5. They match no family list, so only the raid branch
		// can return them.
		DREADNOUGHT_T0 = new BossPattern();
		DREADNOUGHT_T0.name = "DREADNOUGHT_T0";
		DREADNOUGHT_T0.bossImageName = "Boss8";
		DREADNOUGHT_T0.minLevel = 0;
		DREADNOUGHT_T0.maxLevel = 999;
		DREADNOUGHT_T0.lifeFactor = 1.2f;
		chainTurretBoss = new SoftSpotPattern();
		chainTurretBoss.bossWeaponPattern = BossWeaponPattern.DreadnoughtTurret_0;
		chainTurretBoss.cycleWithWeapon = true;
		chainTurretBoss.isCycling = true;
		chainTurretBoss.isManual = true;
		chainTurretBoss.direction = 1.3707963f;
		chainTurretBoss.distance = 100;
		chainTurretBoss.lifeFactor = 0.5f;
		chainTurretBoss.radius = 25;
		DREADNOUGHT_T0.AddSoftSpot(chainTurretBoss);
		chainTurretBoss = new SoftSpotPattern();
	
		chainTurretBoss.bossWeaponPattern = BossWeaponPattern.DreadnoughtTurret_0;
		chainTurretBoss.cycleWithWeapon = true;
		chainTurretBoss.isCycling = true;
		chainTurretBoss.isManual = true;
		chainTurretBoss.direction = -1.3707963f;
		chainTurretBoss.distance = 100;
		chainTurretBoss.lifeFactor = 0.5f;
		chainTurretBoss.radius = 25;
		DREADNOUGHT_T0.AddSoftSpot(chainTurretBoss);
		DREADNOUGHT_T0.cycleGapChain = 2f;
		DREADNOUGHT_T0.cycleGapSwitch = 4;
		DREADNOUGHT_T0.cycleGapWeapon = 2f;
		DREADNOUGHT_T0.AddTurret(new TurretPattern(30f, Mathf.PI, BossWeaponPattern.DreadnoughtCore_0));
		
		DREADNOUGHT_T1 = new BossPattern();
		DREADNOUGHT_T1.name = "DREADNOUGHT_T1";
		DREADNOUGHT_T1.bossImageName = "Boss8";
		DREADNOUGHT_T1.minLevel = 0;
		DREADNOUGHT_T1.maxLevel = 999;
		DREADNOUGHT_T1.lifeFactor = 1.3f;
		chainTurretBoss = new SoftSpotPattern();
		chainTurretBoss.bossWeaponPattern = BossWeaponPattern.DreadnoughtTurret_1;
		chainTurretBoss.cycleWithWeapon = true;
		chainTurretBoss.isCycling = true;
		chainTurretBoss.isManual = true;
		chainTurretBoss.direction = 1.3707963f;
		chainTurretBoss.distance = 100;
		chainTurretBoss.lifeFactor = 0.5f;
		chainTurretBoss.radius = 25;
		DREADNOUGHT_T1.AddSoftSpot(chainTurretBoss);
		chainTurretBoss = new SoftSpotPattern();
	
		chainTurretBoss.bossWeaponPattern = BossWeaponPattern.DreadnoughtTurret_1;
		chainTurretBoss.cycleWithWeapon = true;
		chainTurretBoss.isCycling = true;
		chainTurretBoss.isManual = true;
		chainTurretBoss.direction = -1.3707963f;
		chainTurretBoss.distance = 100;
		chainTurretBoss.lifeFactor = 0.5f;
		chainTurretBoss.radius = 25;
		DREADNOUGHT_T1.AddSoftSpot(chainTurretBoss);
		DREADNOUGHT_T1.cycleGapChain = 2f;
		DREADNOUGHT_T1.cycleGapSwitch = 4;
		DREADNOUGHT_T1.cycleGapWeapon = 2f;
		DREADNOUGHT_T1.AddTurret(new TurretPattern(30f, Mathf.PI, BossWeaponPattern.DreadnoughtCore_1));


		DREADNOUGHT_T2 = new BossPattern();
		DREADNOUGHT_T2.name = "DREADNOUGHT_T2";
		DREADNOUGHT_T2.bossImageName = "Boss8";
		DREADNOUGHT_T2.minLevel = 0;
		DREADNOUGHT_T2.maxLevel = 999;
		DREADNOUGHT_T2.lifeFactor = 1.4f;
		chainTurretBoss = new SoftSpotPattern();
		chainTurretBoss.bossWeaponPattern = BossWeaponPattern.DreadnoughtTurret_2;
		chainTurretBoss.cycleWithWeapon = true;
		chainTurretBoss.isCycling = true;
		chainTurretBoss.isManual = true;
		chainTurretBoss.direction = 1.3707963f;
		chainTurretBoss.distance = 100;
		chainTurretBoss.lifeFactor = 0.5f;
		chainTurretBoss.radius = 25;
		DREADNOUGHT_T2.AddSoftSpot(chainTurretBoss);
		chainTurretBoss = new SoftSpotPattern();
	
		chainTurretBoss.bossWeaponPattern = BossWeaponPattern.DreadnoughtTurret_2;
		chainTurretBoss.cycleWithWeapon = true;
		chainTurretBoss.isCycling = true;
		chainTurretBoss.isManual = true;
		chainTurretBoss.direction = -1.3707963f;
		chainTurretBoss.distance = 100;
		chainTurretBoss.lifeFactor = 0.5f;
		chainTurretBoss.radius = 25;
		DREADNOUGHT_T2.AddSoftSpot(chainTurretBoss);
		// The gaps shrink with tier: chain and weapon are 2 for T0 and T1, 1.5 for T2 and 1 for
		// T3, while switch stays at 4.
		DREADNOUGHT_T2.cycleGapChain = 1.5f;
		DREADNOUGHT_T2.cycleGapSwitch = 4;
		DREADNOUGHT_T2.cycleGapWeapon = 1.5f;
		DREADNOUGHT_T2.AddTurret(new TurretPattern(30f, Mathf.PI, BossWeaponPattern.DreadnoughtCore_2));
		
		DREADNOUGHT_T3 = new BossPattern();
		DREADNOUGHT_T3.name = "DREADNOUGHT_T3";
		DREADNOUGHT_T3.bossImageName = "Boss8";
		DREADNOUGHT_T3.minLevel = 0;
		DREADNOUGHT_T3.maxLevel = 999;
		DREADNOUGHT_T3.lifeFactor = 1.5f;
		chainTurretBoss = new SoftSpotPattern();
		chainTurretBoss.bossWeaponPattern = BossWeaponPattern.DreadnoughtTurret_3;
		chainTurretBoss.cycleWithWeapon = true;
		chainTurretBoss.isCycling = true;
		chainTurretBoss.isManual = true;
		chainTurretBoss.direction = 1.3707963f;
		chainTurretBoss.distance = 100;
		chainTurretBoss.lifeFactor = 0.5f;
		chainTurretBoss.radius = 25;
		DREADNOUGHT_T3.AddSoftSpot(chainTurretBoss);
		chainTurretBoss = new SoftSpotPattern();
	
		chainTurretBoss.bossWeaponPattern = BossWeaponPattern.DreadnoughtTurret_3;
		chainTurretBoss.cycleWithWeapon = true;
		chainTurretBoss.isCycling = true;
		chainTurretBoss.isManual = true;
		chainTurretBoss.direction = -1.3707963f;
		chainTurretBoss.distance = 100;
		chainTurretBoss.lifeFactor = 0.5f;
		chainTurretBoss.radius = 25;
		DREADNOUGHT_T3.AddSoftSpot(chainTurretBoss);
		DREADNOUGHT_T3.cycleGapChain = 1f;
		DREADNOUGHT_T3.cycleGapSwitch = 4;
		DREADNOUGHT_T3.cycleGapWeapon = 1f;
		DREADNOUGHT_T3.AddTurret(new TurretPattern(30f, Mathf.PI, BossWeaponPattern.DreadnoughtCore_3));
	}
		
	/// <summary>
	/// Chooses a pattern from ProfileController.SectorId and the profile's secret and override
	/// flags. It first buckets every in-range pattern into per-family lists, then picks a family by
	/// remainder, then lets the higher-priority flags replace that pick.
	/// </summary>
	public static BossPattern GetBossPatternForLevel (float level)
	{
		// Collects every in-range pattern except TITAN_T0. The switch statements below pick only
		// from the family lists.
		List<BossPattern> bossPatterns = new List<BossPattern>();
		List<BossPattern> crusherPatterns = new List<BossPattern>();
		List<BossPattern> destroyerPatterns = new List<BossPattern>();
		List<BossPattern> guardianPatterns = new List<BossPattern>();
		List<BossPattern> omegaPatterns = new List<BossPattern>();
		List<BossPattern> arbiterPatterns = new List<BossPattern>();
		List<BossPattern> orbitalPatterns = new List<BossPattern>();
		
		// Visits patterns in Initialize's creation order, so each family list keeps tier order.
		for (int i = 0; i < allPatterns.Count; i++)
		{
			BossPattern thisPattern = allPatterns[i];
			int sectorId = ProfileController.SectorId;
			
			// Both bounds are inclusive. At sector 11, DESTROYER_T0 (max 10) fails while T1A and
			// T1B (min 11) pass; at sector 1000 every Destroyer, Crusher and Guardian tier fails.
			if (thisPattern.minLevel <= sectorId && thisPattern.maxLevel >= sectorId)
			{
				// These are reference comparisons against the static fields. The checks are
				// separate ifs, but each instance equals at most one field, so a pattern lands in
				// at most one family list; TITAN_T0 and the Dreadnought tiers match none.
				if (thisPattern == CRUSHER_T0 || thisPattern == CRUSHER_T1A || thisPattern == CRUSHER_T1B || thisPattern == CRUSHER_T2)
				{
					crusherPatterns.Add(thisPattern);
				}
				
				if (thisPattern == DESTROYER_T0 || thisPattern == DESTROYER_T1A || thisPattern == DESTROYER_T1B || thisPattern == DESTROYER_T2)
				{
					destroyerPatterns.Add(thisPattern);
				}
				
				if (thisPattern == GUARDIAN_T0 || thisPattern == GUARDIAN_T1A || thisPattern == GUARDIAN_T1B || thisPattern == GUARDIAN_T2)
				{
					guardianPatterns.Add(thisPattern);
				}
				
                if (thisPattern == OMEGA_T0)
				{
					omegaPatterns.Add(thisPattern);
				}
				
                if (thisPattern == ARBITER_T0)
				{
					arbiterPatterns.Add(thisPattern);
				}
				
				
				if (thisPattern == ORBITAL_T0)
				{
					orbitalPatterns.Add(thisPattern);
				}

				
				// Every in-range pattern also goes into the general list, whatever its family.
				bossPatterns.Add(thisPattern);
			}

			// Runs on every iteration. On TITAN_T0's own pass it removes the entry just added; on
			// other passes Remove finds nothing and returns false.
			bossPatterns.Remove(TITAN_T0);
			
		}
		
		// Stays null unless one of the switches below assigns it.
		BossPattern pattern = null;
		
		// Remainder 1 selects Destroyer, 2 Crusher, 3 Guardian, 4 Omega, 5 Arbiter and 0 Orbital.
		// For example, sector 13 gives 13 % 6 = 1, and the Destroyer list holds T1A and T1B, so
		// both are passed to KJDice.RandomMemberOf.
		switch (ProfileController.SectorId % 6)
		{
		case 1:
			pattern = KJDice.RandomMemberOf(destroyerPatterns);
			break;
		case 2:
			pattern = KJDice.RandomMemberOf(crusherPatterns);
			break;
		case 3:
			pattern = KJDice.RandomMemberOf(guardianPatterns);
			break;
		case 4:
			pattern = KJDice.RandomMemberOf(omegaPatterns);
			break;
		case 5:
			pattern = KJDice.RandomMemberOf(arbiterPatterns);
			break;
		case 0:
			pattern = KJDice.RandomMemberOf(orbitalPatterns);
			break;
		}
		// secretBoss outranks secretRaid, which outranks the sector override, and each replaces
		// the remainder-based pick.
		if (ProfileController.secretBoss)
		{
			pattern = TITAN_T0;
		}
		else if (ProfileController.secretRaid)
		{
			// RaidProgress goes through an int cast and picks the Dreadnought tier of the same
			// number. Values outside 0–3 leave the remainder-based pick in place.
			switch ((int)ProfileController.RaidProgress)
			{
			case 0:
				pattern = DREADNOUGHT_T0;
				break;
			case 1:
				pattern = DREADNOUGHT_T1;
				break;
			case 2:
				pattern = DREADNOUGHT_T2;
				break;
			case 3:
				pattern = DREADNOUGHT_T3;
				break;
			}
		}
		else if (ProfileController.Sector.bossOveride != 0)
		{
			// The override uses 1–6, with 6 meaning Orbital where the remainder switch uses 0. The
			// lists are still filtered by sector, so an override picks a family's tiers for the
			// current sector, and any value outside 1–6 keeps the earlier pick.
			switch (ProfileController.Sector.bossOveride)
			{
			case 1:
				pattern = KJDice.RandomMemberOf(destroyerPatterns);
				break;
			case 2:
				pattern = KJDice.RandomMemberOf(crusherPatterns);
				break;
			case 3:
				pattern = KJDice.RandomMemberOf(guardianPatterns);
				break;
			case 4:
				pattern = KJDice.RandomMemberOf(omegaPatterns);
				break;
			case 5:
				pattern = KJDice.RandomMemberOf(arbiterPatterns);
				break;
			case 6:
				pattern = KJDice.RandomMemberOf(orbitalPatterns);
				break;
			}
		}
		
		Debug.Log(pattern.name);
		return pattern;
	}
		
	
	/// <summary>
	/// Normal is what patterns get when they never set moveMode: Destroyer, Crusher, Omega, Arbiter
	/// and Dreadnought.
	/// </summary>
	public enum MoveMode
	{
		Normal,
		Encircle,
		Spin
	}	
}
