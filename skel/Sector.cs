// Throw-away skeleton: declarations only, replaced by the real classes.
using System.Collections.Generic;
using UnityEngine;
public class NetworkController
{
	public static NetworkController Singleton { get; set; }
	public bool isMultiplayer;
	public int currentRandomSeed;
}
public class SectorController
{
	public static int GetSeedForLevelSector(int sectorId, int subSector, int overWrite) { return default; }
}
public class RewardController
{
	public static void SpawnRewards(int a, bool b, int count, float airTime) { }
}
public class GameController : MonoBehaviour
{
	public static GameController Singleton { get; set; }
	public static PlayerUnit PlayerUnit { get; set; }
	public static Unit AllyUnit { get; set; }
	public static void WinGame() { }
	public GameObject playerShip;
	public void BigShakeScreen() { }
	public void SpawnAlly() { }
	public void DeploySectorBoss() { }
}
public class Entity
{
	public enum DamageType
	{
		Physical, Mine
	}
}
public class Unit : KJBehavior
{
	public static bool canExplode;
	protected float x;
	protected float y;
	protected float speed;
	protected float maxSpeed;
	protected float travelDirection;
	protected float targetTravelDirection;
	protected float faceDirection;
	protected bool isCritical;
	public bool isElite;
	protected Stats stats;
	protected Buff buffAcid;
	public bool IsAlive { get; set; }
	protected bool IsStunned { get; set; }
	protected void Deploy() { }
	protected void Run() { }
	protected float ConvergeAngleTo(float current, float target, float rate, float snap) { return default; }
	protected void TerminateEffects() { }
	public void TakeDamage(float damage, Entity.DamageType damageType, bool isCrit, bool ignoreArmor, bool flag) { }
	public virtual void TakeHit(float damage = 25, Entity.DamageType damageType = Entity.DamageType.Physical, bool isCrit = false, bool ignoreArmor = false) { }
	public void ExternalBlast(float direction, float power) { }
	protected virtual void Explode() { }
}
public class Buff
{
	public bool IsActive { get; set; }
	public float power;
}
public class PlayerUnit : Unit
{
	public void CollectGem() { }
	public void CollectCargo() { }
	public void GainReactor(Collectable.Type type) { }
}
public class EnemyUnit : Unit
{
	public static List<Unit> allActive { get; set; }
	public Squad squad;
	public void DeployAsNormal(Vector2 position, EnemyPattern pattern, bool a, bool b, bool c) { }
	public void DeployAsRival() { }
	public void SetTargetDirection(float direction, bool instant) { }
}
public enum EnemyPattern
{
	Standard, Support, SwirlGreen, Elite_RedLaser2
}
public class Squad : MonoBehaviour
{
	public void Deploy(SquadManeuver maneuver, SquadFormation.Type formation, int size, List<EnemyPattern> unitPatterns, int approachDir, bool isElite = false, bool summonBoss = false, bool spawnRival = false) { }
}
public enum SquadManeuver
{
	LONE, SUPPORT
}
public class SquadFormation
{
	public enum Type
	{
		Line, Wedge
	}
}
public class WaveData
{
	public enum Mode
	{
		REWARD, LIGHT, MEDIUM, HEAVY
	}
	public SquadManeuver maneuver;
	public SquadFormation.Type formation;
	public int size;
	public List<EnemyPattern> unitPatterns;
	public void Calibrate(float waveMod, bool isElite, bool b, bool c) { }
	public List<WaveData.Mode> GetWavePatternForCount(int count) { return default; }
	public void OverridePatterns(EnemyPattern pattern) { }
}
public enum BossWeaponPattern
{
	None, DestoryerStandard, DestoryerSpecial, CrusherStandard, CrusherSpecial, GuardianArm, GuardianMainCore, OmegaTurret, OmegaWeapon, TitanWeapon, TitanTurret, OrbitaArm, OrbitaCore, ArbiterTurret, ArbiterCore, DreadnoughtTurret_0, DreadnoughtTurret_1, DreadnoughtTurret_2, DreadnoughtTurret_3, DreadnoughtCore_0, DreadnoughtCore_1, DreadnoughtCore_2, DreadnoughtCore_3
}
public class SoftSpotPattern
{
	public BossWeaponPattern bossWeaponPattern;
	public float radius;
	public float direction;
	public float distance;
	public float lifeFactor;
	public bool cycleWithWeapon;
	public bool isCycling;
	public bool isManual;
	public bool reweaponPool;
}
public class TurretPattern
{
	public TurretPattern(float distance, float direction, BossWeaponPattern bossWeaponPattern) { }
}
public class PlatformTurretData
{
	public enum MoveMent
	{
		Still
	}
	public int index;
	public float direction;
	public Weapon weapon;
	public float shootTime;
	public float stopTime;
	public PlatformTurretData.MoveMent moveMent;
	public float speedY;
}
public class Weapon
{
}
public class PlatformPattern
{
	public static List<PlatformPattern> allPatterns;
	public List<PlatformData> platformData;
	public static void Initialize() { }
}
public class Platform : MonoBehaviour
{
	public void Deploy(PlatformData data) { }
}
public class PlatformWall : MonoBehaviour
{
	public void Deploy(int side, float height) { }
}
