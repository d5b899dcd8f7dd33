using UnityEngine;

/// <summary>
/// The game scene's controller: deploys the player's ship, starts the waves, records the win.
/// </summary>
public class GameController : MonoBehaviour
{
	public static GameController Singleton { get; set; }
	public static PlayerUnit PlayerUnit { get; set; }
	public static Unit AllyUnit { get; set; }

	public GameObject playerShip;
	public EnemyUnit boss;
	private float shakeTime;
	private Vector3 cameraHome;

	void Start()
	{
		Singleton = this;
		// A new sector starts with no enemies.
		EnemyUnit.allActive.Clear();
		ProfileController.CalibrateStats();
		playerShip = new GameObject("PlayerShip");
		PlayerUnit = playerShip.AddComponent<PlayerUnit>();
		PlayerUnit.DeployAsPlayer(new Vector2(0, -200), ProfileController.Singleton.finalStats);
		WaveController.Calibrate();
		WaveController.ResetAndStart();
	}

	/// <summary>
	/// Moves on to the next sub-sector, after sub-sector 6 to the next sector (unlocking it),
	/// posts the achievements the win earns and saves.
	/// </summary>
	public static void WinGame()
	{
		switch (WaveController.type)
		{
		case WaveController.Type.Platform:
			Achievement.AchievementComplete(Achievement.AchievementType.A11ClearPlatform);
			break;
		case WaveController.Type.BrutalRock:
			Achievement.AchievementComplete(Achievement.AchievementType.A12ClearRock);
			break;
		case WaveController.Type.BrutalMine:
			Achievement.AchievementComplete(Achievement.AchievementType.A13ClearMines);
			break;
		}
		if (ProfileController.secretMission)
		{
			Achievement.AchievementComplete(Achievement.AchievementType.A2SecretMission);
		}
		if (ProfileController.SubSector < 6)
		{
			ProfileController.SubSector++;
		}
		else
		{
			ProfileController.SetSector(ProfileController.SectorId + 1);
			ProfileController.SubSector = 1;
			if (ProfileController.SectorsUnlocked < ProfileController.SectorId)
			{
				ProfileController.SectorsUnlocked = ProfileController.SectorId;
			}
		}
		if (ProfileController.SectorsUnlocked >= 5)
		{
			Achievement.AchievementComplete(Achievement.AchievementType.A3ReachSector5);
		}
		if (ProfileController.SectorsUnlocked >= 10)
		{
			Achievement.AchievementComplete(Achievement.AchievementType.A4ReachSector10);
		}
		if (ProfileController.SectorsUnlocked >= 15)
		{
			Achievement.AchievementComplete(Achievement.AchievementType.A5ReacSector15);
		}
		if (ProfileController.SectorsUnlocked >= 20)
		{
			Achievement.AchievementComplete(Achievement.AchievementType.A6ReachSector20);
		}
		DataController.SaveAllData(true);
	}

	/// <summary>
	/// Shakes the camera for 0.3 s; a shake during a shake starts the time again.
	/// </summary>
	public void BigShakeScreen()
	{
		if (shakeTime <= 0)
		{
			cameraHome = Camera.main.transform.position;
			KJTime.Add(Shake, 0, 0);
		}
		shakeTime = 0.3f;
	}

	private void Shake()
	{
		shakeTime -= Time.deltaTime;
		if (shakeTime > 0)
		{
			Camera.main.transform.position = cameraHome + new Vector3(Random.Range(-6f, 6f), Random.Range(-6f, 6f), 0);
		}
		else
		{
			Camera.main.transform.position = cameraHome;
			KJTime.Remove(Shake);
		}
	}

	public void SpawnAlly()
	{
		PlayerUnit ally = new GameObject("AllyShip").AddComponent<PlayerUnit>();
		ally.DeployAsPlayer(new Vector2(-80, -220), ProfileController.Singleton.finalStats);
		AllyUnit = ally;
	}

	public void DeploySectorBoss()
	{
		boss = KJActivePool.GetNewOf<EnemyUnit>("EnemyUnit");
		boss.DeployAsBoss(BossPattern.GetBossPatternForLevel(WaveController.Level));
	}
}
