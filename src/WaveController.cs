/*
 * Runs the enemy waves of one combat sector through shared static state. Calibrate picks the
 * sector's Level and wave Type, and must run before ResetAndStart, which sets the elite budget,
 * the number of rounds and the first round's sub-waves, and then arms the KJTime timers. Run is
 * the recurring tick. It deploys the pending squad, or sets up the next sub-wave from wavePattern,
 * or, when the round is used up, hands over to CalibrateNextWave to start another round, spawn a
 * boss or end the sector. Elite squads stop the wave timers until ResumeWhenElitesCleared restarts
 * them, and EndGame stops the spawners and reports the win.
 */
using UnityEngine;
using System.Collections.Generic;

public class WaveController 
{
	#region Vars
	public enum Type
	{
		Balanced,
		BulletHell,
		AoE,
		Mines,
		BeamHell,
		Homing,
		Elite,
        Quest_Bonus,
        Quest_Boss,
        BrutalRock,
        BrutalMine,
        Platform,
        Boss,
        Raid,
	}
	/// <summary>
	/// Sector type chosen by Calibrate; ResetAndStart, SetSpawnTimers and the per-type tables all
	/// branch on it, so it must be set before any of them run.
	/// </summary>
	public static WaveController.Type type;
	public static bool TestEnemy = false;
	public static EnemyPattern TestEnemyPattern = EnemyPattern.SwirlGreen;
	public static bool TestElite = false;
	public static EnemyPattern TestElitePattern = EnemyPattern.Elite_RedLaser2;
	
	public static bool isBossTest = false;
	
	/// <summary>
	/// Modes of the current round's sub-waves, stored reversed so that Run can consume them from
	/// the end by counting waveCount down.
	/// </summary>
	private static List<WaveData.Mode> wavePattern = new List<WaveData.Mode>();

	/// <summary>
	/// Sub-waves still to set up in the current round; Run decrements it before reading
	/// wavePattern, so a value of 0 inside Run means the last sub-wave has just been set up.
	/// </summary>
	private static int waveCount;
	/// <summary>
	/// Squads still to deploy for the current sub-wave; Run sets it to 1 and SpawnSquad takes it
	/// back to 0.
	/// </summary>
	private static int squadCount;
	private static bool isEliteWave;
	/// <summary>
	/// Side that the next squad enters from, 1 or -1; SpawnSingleUnit uses the opposite side.
	/// </summary>
	private static int approachDir;
	private static bool approachSwitch = false;

	/// <summary>
	/// Recreated for every sub-wave in Run and read by SpawnSquad, which may overwrite its size for
	/// elite squads.
	/// </summary>
	private static WaveData waveData = new WaveData();
	/// <summary>
	/// Reused and recalibrated by each single-unit and burst spawn, so its values only hold until
	/// the next such call.
	/// </summary>
	private static WaveData waveDataSingle = new WaveData();
	private static WaveData.Mode waveMode = WaveData.Mode.LIGHT;

	/// <summary>
	/// Climbs by intensityGain per sub-wave and is reset to 0 at the start of each round.
	/// </summary>
	private static float intensity;
	private static float intensityGain;
	private static bool standardTimerHasChanged = false;

	private static float standardWaveGap;
	private static float singleSquadGap;
	private static float singleMineGap;
	private static float singleRockGap;
	private static int eliteLimitMin = 0;
	private static int eliteLimitMax = 0;
	/// <summary>
	/// Elite squads left in this run; SetEliteCountForType sets it and SpawnSquad decrements it
	/// once per elite squad.
	/// </summary>
	private static int eliteLimitCount = 0;
	private static bool eliteDualSquad = false;

	private static float waveMod;

	/// <summary>
	/// Difficulty value from Calibrate, e.g. SectorId 3 and SubSector 4 give 3 + 0.35 * 4 = 4.4; it
	/// scales the spawn gaps and the gem count.
	/// </summary>
	public static float  Level { get; private set; }
	public static bool hasCargoSpawned { get; private set; }
	public static bool DoubleElite { get; private set; }
	/// <summary>
	/// Sub-sector 6 is the boss slot: Calibrate forces the Boss type there and SpawnCargo does
	/// nothing.
	/// </summary>
	private static bool IsBossSector { get  { return ProfileController.SubSector == 6 ? true : false; } }

	public static int allEnemy = 0;
	public static int allEnemyDie = 0;

	/// <summary>
	/// Gates the gem burst to the first sub-wave of a round; it is cleared for the opening round
	/// and set again by CalibrateNextWave.
	/// </summary>
	private static bool spawnGems = true;
	/// <summary>
	/// Extra rounds still allowed after the current one; CalibrateNextWave decrements it, so a
	/// value of 2 means three rounds in total.
	/// </summary>
	private static int maxWaves = 0;
	/// <summary>
	/// Cleared by EndGame; the burst spawners check it so that late calls deploy nothing.
	/// </summary>
	public static bool waveIsRunning = false;
	#endregion
	#region Spawn

	/// <summary>
	/// Deploys one Standard enemy outside any squad at a random x in [-200, 200) at y 300, heading
	/// at angle PI.
	/// </summary>
	public static void SpawnSingleUnitSolo()
	{
		EnemyUnit enemyRival = KJActivePool.GetNewOf<EnemyUnit>("EnemyUnit");
		Vector2 roamPosition;
		roamPosition = new Vector2();
		roamPosition.x = Random.Range(-200, 200);
		roamPosition.y = 300;
		enemyRival.DeployAsNormal(roamPosition,  EnemyPattern.Standard, false, false, false);
		enemyRival.SetTargetDirection(Mathf.PI, true);
		enemyRival.squad = null;
	}

	/// <summary>
	/// Rival fight path: ResetAndStart schedules this instead of the normal waves, and the unit
	/// belongs to no squad.
	/// </summary>
	private static void SpawnSocialRival()
	{
		EnemyUnit enemyRival = KJActivePool.GetNewOf<EnemyUnit>("EnemyUnit");
		enemyRival.DeployAsRival();
		enemyRival.SetTargetDirection(Mathf.PI, true);
		enemyRival.squad = null;
	}

	private static void SpawnAlly()
	{
		TutorialData.Deploy(29, null);
		GameController.Singleton.SpawnAlly();
	}	

	/// <summary>
	/// Shows the introduction tutorial for the sector type; types without a case show nothing.
	/// ResetAndStart runs it 1.2 seconds after the start.
	/// </summary>
	public static void CheckTutorial()
	{
		switch(type)
		{
		case WaveController.Type.BulletHell:
			TutorialData.Deploy(21, null);
			break;
		case WaveController.Type.Elite:
			TutorialData.Deploy(26, null);
			break;
        case WaveController.Type.Quest_Bonus:
            TutorialData.Deploy(27, null);
            break;
        case WaveController.Type.Quest_Boss:
            TutorialData.Deploy(32, null);
            break;
        case WaveController.Type.BrutalRock:
            TutorialData.Deploy(33, null);
            break;
        case WaveController.Type.BrutalMine:
            TutorialData.Deploy(34, null);
            break;
            case WaveController.Type.Platform:
            TutorialData.Deploy(35, null);
            break;
            case WaveController.Type.Raid:
            TutorialData.Deploy(23, null);
            break;
        }
	}

    /// <summary>
    /// Must run before ResetAndStart. It first sets Level, seeds KJDice from the sector seed, and
    /// then picks the type. The later overrides win in order: sector 1, boss slot, secret flags,
    /// and last of all preview mode.
    /// </summary>
    public static void Calibrate()
    {
        if (ProfileController.secretMission || ProfileController.secretBoss)
        {
            // Secret missions and bosses scale with progress rather than position, e.g.
            // SectorsUnlocked 2 gives 3.5, which is raised to the floor of 5.
            Level = ProfileController.SectorsUnlocked + 1.5f;
            if (Level < 5)
            {
                Level = 5;
            }
        }
        else if(ProfileController.secretRaid)
        {
            Level = ProfileController.SectorsUnlocked + 2.5f;
            if (Level < 8)
            {
                Level = 8;
            }
        }
        else
        {
            Level = ProfileController.SectorId + (0.35f * ProfileController.SubSector);
        }
        // Seeding here makes the KJDice draws below, and the seeded draws made later in the run,
        // repeat for the same sector.
        KJDice.SetListForSeed(SectorController.GetSeedForLevelSector(ProfileController.SectorId, ProfileController.SubSector,  ProfileController.Sector.overWrite), 100);
        // Sub-sector 3 is a timed challenge chosen by SectorId mod 3: 1 gives BrutalMine, 0 gives
        // BrutalRock and 2 gives Platform; e.g. SectorId 4 gives BrutalMine.
        if ( ProfileController.SubSector == 3 )
        {
            if ( ProfileController.SectorId % 3 == 1 )
            {
                type = WaveController.Type.BrutalMine;
            }
            if ( ProfileController.SectorId % 3 == 0 )
            {
                type = WaveController.Type.BrutalRock;
            }
            if ( ProfileController.SectorId % 3 == 2 )
            {
                type =  WaveController.Type.Platform;
            }
        }
        else if ( ProfileController.SubSector % 2 == 1 )
        {
            // Sub-sectors 1 and 5 are Balanced; the even ones draw a random themed type below.
            type =  WaveController.Type.Balanced;
        }
        else
        {
            // After these removals the pool is BulletHell, AoE, Mines, BeamHell, Homing and Elite,
            // with AoE dropped while SectorLevel is below 8.
            List<WaveController.Type> types = KJConvert.EnumToList<WaveController.Type>();
            types.Remove(WaveController.Type.Boss);
            types.Remove(WaveController.Type.Balanced);

            types.Remove(WaveController.Type.Quest_Bonus);
            types.Remove(WaveController.Type.Quest_Boss);
            types.Remove(WaveController.Type.Raid);

            types.Remove(WaveController.Type.BrutalRock);
            types.Remove(WaveController.Type.BrutalMine);
            types.Remove(WaveController.Type.Platform);
            if (ProfileController.SectorLevel < 8)
                types.Remove(WaveController.Type.AoE);
            type = KJDice.RandomMemberOf(types);
        }


        if ( ProfileController.SectorId == 1 )
        {
            type = WaveController.Type.Balanced;
        }

        if ( IsBossSector ) 
        {
            type =  WaveController.Type.Boss;
        }

        if ( ProfileController.secretMission )
		{
            type = WaveController.Type.Quest_Bonus;
		}
		else if ( ProfileController.secretBoss )
		{
            type = WaveController.Type.Quest_Boss;
		}
        else if (ProfileController.secretRaid)
        {
            type = WaveController.Type.Raid;
        }

		if ( ProfileController.previewMode)
		{
			type = WaveController.Type.Balanced;
		}

        // Clearing the last wall makes the first SpawnWall start at height -300; each of the six
        // calls then places a pair at the height of the previous one.
        platformWall = null;
        if(type==Type.Platform)
        {
            for(int index=0; index<6; index++)
            {
                SpawnWall();
            }
        }
    }
	 
	public static void ResetAndStart () 
	{	
		// The timed challenge types never get the standby ally.
		if(type==WaveController.Type.BrutalRock || type==WaveController.Type.BrutalMine || type==WaveController.Type.Platform)
        {
            ProfileController.allyStandby = false;

        }

        if(ProfileController.allyStandby)
        {
            KJTime.Add(SpawnAlly, 5, 1);

        }

        // Set before the early returns so that the burst spawners also work in boss test and rival
        // fights.
        waveIsRunning = true;
        if(isBossTest)
        {
            KJTime.Add(SpawnSectorBoss, 1, 1);
            return;
        }
        // A rival fight consumes the flag and replaces the normal waves entirely.
        if(ProfileController.Singleton.isFightingRival)
        {
            ProfileController.Singleton.isFightingRival = false;
            UIController.ShowEnemyBar();
            KJTime.Add(SpawnSocialRival, 3, 1);
            return;
        }

		FlurryController.WaveType(type.ToString());
		
		
		KJTime.Add(CheckTutorial, 1.2f, 1);
		
		// Order matters: IsEliteSquad compares eliteLimitCount with maxWaves, and SetWaveCount
		// builds the first round's sub-waves.
		SetEliteCountForType();
		SetMaxWavesForType();
		SetWaveCount();
		intensity = 0;
		
		squadCount = 0;
		
		// No gem burst on the first round; later rounds re-enable it in CalibrateNextWave.
		spawnGems = false;
        // Resets the BrutalMine pattern so that each run starts with the 12-step inward funnel
        // from x = -280 and 280.
        offsetMine =0;
        caseMine = 3;
        lastPositionMineLeft= new Vector3(-280,0);
        lastPositionMineRight = new Vector3(280,0);
        directMineCount =0;
        iniMineCount = 12;
        hasPlatformList =false;
        // Arms every timer and, by default, calls Run at once.
        SetSpawnTimers();
	}

	/// <summary>
	/// Polls for live elites; once none remain it hides the enemy bar, restarts the waves and
	/// removes its own KJTime entry, so the resume happens once.
	/// </summary>
	public static void ResumeWhenElitesCleared()
	{
		int count = 0;
		foreach (Unit unit in EnemyUnit.allActive)
		{
			if(unit.isElite)
			{
				count++;
			}
		}
		if(count==0)
		{
			UIController.HideEnemyBar();
			WaveController.ResumeWaves();
			KJTime.Remove(WaveController.ResumeWhenElitesCleared);
		}
	}

	/// <summary>
	/// Stops only the squad timers; rock, mine, wall and platform timers keep running.
	/// </summary>
	static void ClearSpawnTimers(bool clearMines = true)
	{
		KJTime.Remove(WaveController.Run);
		KJTime.Remove(WaveController.SpawnSingleUnit);
	}
	
	/// <summary>
	/// Reached from Run when both squadCount and waveCount are 0. With no rounds left it waits,
	/// doing nothing on each tick until the field is empty, and then spawns the boss for boss-type
	/// sectors or ends the sector.
	/// </summary>
	public static void CalibrateNextWave()
	{
		if(maxWaves==0)
		{
			if(EnemyUnit.allActive.Count == 0)
			{
				// Run is removed before the boss comes so that these checks do not fire again.
				if ( IsBossSector && type==WaveController.Type.Boss )
				{
					KJTime.Remove(WaveController.Run);
					KJTime.Remove(WaveController.SpawnSingleUnit);
					SpawnSectorBoss();
				}
				else if(type == WaveController.Type.Quest_Boss)
				{
					KJTime.Remove(WaveController.Run);
					KJTime.Remove(WaveController.SpawnSingleUnit);
					SpawnSectorBoss();
				}
                else if (type == WaveController.Type.Raid)
                {
                    KJTime.Remove(WaveController.Run);
                    KJTime.Remove(WaveController.SpawnSingleUnit);
                    SpawnSectorBoss();
                }
                else
				{
					WaveController.EndGame();
				}
			}
		}
		else
		{
			// Starts a new round: SetSpawnTimers calls Run at once, and that call sets up the
			// first sub-wave and bursts gems.
			intensity = 0;
			squadCount = 0;
			spawnGems = true;
			
			WaveController.SetWaveCount();
			WaveController.SetSpawnTimers();
			maxWaves--;
		}	
	}
	
	/// <summary>
	/// Splits the requested sub-wave count into chunks of between 2 and the remaining count capped
	/// to 4, and takes each chunk's mode list from waveData.
	/// </summary>
	public static void GenerateSubWaves(int maxWaveCount)
	{
		int calculatedWaveCount = 0;
		
		wavePattern.Clear();

		// Gives the Unity Random calls after this point the session's shared multiplayer seed.
		if(NetworkController.Singleton.isMultiplayer)
		{
			Random.seed = NetworkController.Singleton.currentRandomSeed;
		}

		// The loop stops once the remainder reaches 0 or below, so the summed chunks are at least
		// the request and can be more; waveCount therefore takes the sum and not the request.
		while (maxWaveCount > 0)
		{
			int count = KJDice.SeededRange(2, KJMath.Cap(maxWaveCount, 2, 4));
			calculatedWaveCount +=	count;
			
			List<WaveData.Mode> wavePatternForCount = waveData.GetWavePatternForCount(count);
			
			maxWaveCount -= count;
			
			for(int i = 0; i < wavePatternForCount.Count; i++)
				wavePattern.Add(wavePatternForCount[i]);
		}
		
		// Run reads index waveCount - 1 first, so reversing makes the sub-waves play in the order
		// they were generated.
		wavePattern.Reverse();
		
		waveCount = calculatedWaveCount;
		// Spreads a round's intensity evenly, e.g. 4 sub-waves give 0.25 each.
		intensityGain = 1f/calculatedWaveCount;
	}

	/// <summary>
	/// The recurring wave tick. A sub-wave takes two ticks: one to set it up and one to deploy its
	/// squad.
	/// </summary>
	public static void Run()
	{	

		if(squadCount > 0)
		{
			SpawnSquad(isEliteWave);
		}
		else if (waveCount > 0)
        {
            waveCount--;
			// waveCount is decremented first, so it is a valid index into the reversed
			// wavePattern.
			waveMode = wavePattern[waveCount];
			GetWavePatternModifier();
			intensity += intensityGain;
			
			squadCount = 1;
			
			waveData = new WaveData();
			// Read after the decrement, so only the last sub-wave of a round can be an elite.
			isEliteWave = IsEliteSquad;
			waveData.Calibrate(waveMod, isEliteWave, true, false);
			
			// Roll here takes a percent-style value, as IsEliteSquad builds its argument the same
			// way; each side has an even chance, as does flipping the side after each squad.
			approachDir = KJDice.Roll(50) ? 1 : -1;
			approachSwitch = KJDice.Roll(50) ? true : false;
			
			if(spawnGems)
			{
				BurstSpawnGems();
				spawnGems = false;
			}
		}
		else
		{
			CalibrateNextWave();
		}
	}
	
	public static void ResumeWaves()
	{
		SetSpawnTimers();
	}
	
	static void EliteTutorial()
	{
		TutorialData.Deploy(10, null);
	}
	
	/// <summary>
	/// Deploys the squad set up by Run. An elite squad also shows the enemy bar and uses one unit
	/// of the elite budget, then stops the wave timers until the elites are cleared.
	/// </summary>
	static void SpawnSquad(bool isElite = false)
	{
		Squad squad = KJActivePool.GetNewOf<Squad>("Squad");
		
		bool summonBoss = false;
		bool spawnRival = false;
		
		if(isElite)
		{
			if(TutorialData.CheckTutorial(10))
			{
			KJTime.Add(EliteTutorial, 3f, 1);
			}
			
			UIController.ShowEnemyBar();
			
			// In Elite-type sectors the last elite of the budget comes as a pair, which
			// DoubleElite reports.
			if((eliteDualSquad)&&(eliteLimitCount==1))
			{
				waveData.size = 2;
				DoubleElite = true;
			}
			else
			{
				// A single elite can be swapped for a rival with a seeded 50% chance, outside
				// secret missions and only in the CanSpawnRival range.
				if(!ProfileController.secretBoss && !ProfileController.secretMission && CanSpawnRival && KJDice.SeededRoll(0.5f))
				{
					spawnRival = true;
				}
				
				waveData.size = 1;
				DoubleElite = false;
			}
			
			// In Quest_Bonus the last elite summons the boss and ends the round plan: the timers
			// stop and maxWaves drops to 0.
			if((eliteLimitCount==1) && (type == WaveController.Type.Quest_Bonus))
			{
				KJTime.Remove(WaveController.Run);
				KJTime.Remove(WaveController.SpawnSingleUnit);
				
				summonBoss = true;
				
				if (maxWaves != 0)
					maxWaves = 0;
			}
		
			eliteLimitCount--;
		}
		squad.Deploy(waveData.maneuver, waveData.formation, waveData.size, waveData.unitPatterns, approachDir, isElite, summonBoss, spawnRival);


		squadCount--;
		
		if (approachSwitch)
			approachDir = approachDir == 1 ? -1 : 1;
		
		if (isElite)
		{
			KJCanary.Singleton.SwitchToCombat();
			ClearSpawnTimers();
		}
	}

	/// <summary>
	/// Deploys one lone unit, recalibrated from the current waveMod, from the side opposite
	/// approachDir while sub-waves remain in the round.
	/// </summary>
	public static void SpawnSingleUnit()
	{
		if(waveCount > 0)
		{
			int dir = approachDir == 1 ? -1 : 1;
			
			waveDataSingle.Calibrate(waveMod, false, false, false);
			waveDataSingle.maneuver = SquadManeuver.LONE;
			waveDataSingle.size = 1;
			
			// Builds a new GameObject with a Squad component instead of drawing from KJActivePool.
			GameObject go = new GameObject();
			Squad squad = go.AddComponent<Squad>();
			squad.Deploy(waveDataSingle.maneuver, waveDataSingle.formation, waveDataSingle.size, waveDataSingle.unitPatterns, dir);
		}
	}
	
	/// <summary>
	/// Spawns one mine at a random x in [-250, 250) at y 300 with a small random drift.
	/// </summary>
	static void SpawnSingleMine()
	{
		Mine mine = KJActivePool.GetNewOf<Mine>("Mine");
		
		mine.Deploy(new Vector3(Random.Range(-250,250), 300, 0), Random.Range(-20,20), Random.Range(-30,-60), 1, 1);
	}
	
	static void SpawnMoveMine()
	{
		Mine mine = KJActivePool.GetNewOf<Mine>("Mine");
		
		mine.Deploy(new Vector3(Random.Range(-250,250), 300, 0), Random.Range(-200,200), Random.Range(-200,-300), 0.5f, 1);
	}

    /// <summary>
    /// Places a mirrored pair of walls at one height. platformWall keeps the second one so that the
    /// next call starts from its current y, or from -300 when there is none.
    /// </summary>
    static void SpawnWall()
    {
        float height = -300;
        if(platformWall!=null)
        {
            height = platformWall.transform.position.y;
        }
        platformWall = KJActivePool.GetNewOf<PlatformWall>("PlatformWall");
        platformWall.Deploy(1, height);
        platformWall = KJActivePool.GetNewOf<PlatformWall>("PlatformWall");
        platformWall.Deploy(-1, height); 
    }
    static PlatformWall platformWall = null;
    /// <summary>
    /// On the first call of a run it builds platformList by drawing from a copy of
    /// PlatformPattern.allPatterns. Each call then deploys every platform of the next pattern in
    /// that list and moves the index on.
    /// </summary>
    static void SpawnPlatform()
    {
        if(!hasPlatformList)
        {
            platformIndex =0;
            platformList.Clear();
            platformPatterns = new List<PlatformPattern>(PlatformPattern.allPatterns);
            int size = platformPatterns.Count;
            for(int index=0; index<size;index++)
            {
                platformList.Add(KJDice.RandomMemberOf<PlatformPattern>(platformPatterns, true)); 
            }
            hasPlatformList = true;
        }
        // Called once at the start and then every 11 seconds until EndPlatform removes the timer
        // at 66 seconds.
        PlatformPattern platformChoice = platformList[platformIndex];
        foreach (PlatformData platformData in platformChoice.platformData)
        {
            Platform platform = KJActivePool.GetNewOf<Platform>("Platform");
            platform.Deploy(platformData);
         }
        platformIndex++;
        
    }
    public static List<PlatformPattern> platformPatterns = new List<PlatformPattern>();
    public static List<PlatformPattern> platformList = new List<PlatformPattern>();
    public static bool hasPlatformList = false;
    public static int platformIndex = 0;
    static int rockCount = 0;
    static float offsetMine = 0f;
    static int caseMine = 3;
    static Vector3 lastPositionMineLeft = new Vector3(-280, 0);
    static Vector3 lastPositionMineRight = new Vector3(280, 0);
    static int directMineCount = 0;
    static int iniMineCount = 12;
    /// <summary>
    /// Outside BrutalRock one medium rock falls per call; in BrutalRock, rockCount drives a
    /// repeating cycle.
    /// </summary>
    static void SpawnRock()
    {
        Rock rock = KJActivePool.GetNewOf<Rock>("Rock");
        if(type!=WaveController.Type.BrutalRock)
        {
		    rock.Deploy(new Vector3(Random.Range(-275,275), 300, 0), Random.Range(-150,150), Random.Range(-220,-300), 0.5f);
        }
        else
        {
            // Three fast rocks follow one slow rock; when rockCount reaches 4 a fast pair also
            // drops from both flanks, e.g. counts 1, 2 and 3 are fast and count 4 is slow plus the
            // pair.
            if(rockCount%4!=0)
            {
                rock.Deploy(new Vector3(Random.Range(-400,400), 300, 0), Random.Range(-200,200), Random.Range(-350,-570), 0.5f,true);
            }
            else
            {
                rock.Deploy(new Vector3(Random.Range(-300,300), 300, 0), Random.Range(-15,15), Random.Range(-30,-50), 0.5f);
            }   


            // rockCount goes back to 0 and is raised to 1 below, so the next cycle starts with a
            // fast rock.
            if(rockCount==4)
            {
                Rock fastRock = KJActivePool.GetNewOf<Rock>("Rock");
                Rock fastRock2 = KJActivePool.GetNewOf<Rock>("Rock");
                fastRock.Deploy(new Vector3(Random.Range(200,300), 300, 0), Random.Range(0,100), Random.Range(-450,-450), 0.5f,true);
                fastRock2.Deploy(new Vector3(Random.Range(-200,-300), 300, 0), Random.Range(0,-100), Random.Range(-450,-450), 0.5f,true);
                rockCount =0;
            }
            rockCount++;
        }
        
    }

    /// <summary>
    /// Runs every 0.1 seconds in BrutalMine as a three-state pattern, and each call drops a left
    /// and a right mine at y 360.
    /// </summary>
    static void SpawnBrutalMineTime()
    {
        switch(caseMine)
        {
            // Sine sweep: both columns move together 200 apart, centered on sin(offset) * 280.
            case 1:
            {
                Mine mineleft = KJActivePool.GetNewOf<Mine>("Mine");
                Mine mineright = KJActivePool.GetNewOf<Mine>("Mine");

                Vector3 sinusPosition = new Vector3( Mathf.Sin(offsetMine)*280-100, 360 );
                mineleft.Deploy(sinusPosition, 0, -275, 1, 1);

                Vector3 sinusPositionRight = new Vector3( Mathf.Sin(offsetMine)*280+100, 360 );
                mineright.Deploy(sinusPositionRight, 0, -275, 1, 1);
                // Each step moves the phase on by 0.15 to 0.18, so the sweep is not quite regular.
                offsetMine+=0.15f;
                offsetMine+=KJDice.NextValue*0.03f;

                // When the roll passes it freezes the current columns and moves to case 2 for 10
                // to 24 calls.
                if(KJDice.Roll(2))
                {
                    lastPositionMineLeft = sinusPosition;
                    lastPositionMineRight = sinusPositionRight;
                    caseMine =2;
                    directMineCount =(int)(KJDice.NextValue*15 + 10);
                }
                
            }
            break;
            // Straight run: lastPosition is not updated here, so every call repeats the same two
            // columns, each 40 closer to the center than the saved ones.
            case 2:
            {
                Mine mineleft = KJActivePool.GetNewOf<Mine>("Mine");
                Mine mineright = KJActivePool.GetNewOf<Mine>("Mine");
                Vector3 position = new Vector3(lastPositionMineLeft.x+40, lastPositionMineLeft.y);
                mineleft.Deploy(position, 0, -275, 1, 1);

                Vector3 positionRight = new Vector3(lastPositionMineRight.x-40, lastPositionMineRight.y );
                mineright.Deploy(positionRight, 0, -275, 1, 1);
                directMineCount--;
                if(directMineCount==0)
                {
                    caseMine =1;
                }

            }
            break;
            // Opening funnel: the columns start at -280 and 280 and close in by 17.5 per call, so
            // after 12 calls they are at -87.5 and 87.5 and case 2 places mines at -47.5 and 47.5.
            case 3:
            {
                Mine mineleft = KJActivePool.GetNewOf<Mine>("Mine");
                Mine mineright = KJActivePool.GetNewOf<Mine>("Mine");
                Vector3 position = new Vector3(lastPositionMineLeft.x, 360 );
                mineleft.Deploy(position, 0, -275, 1, 1);

                Vector3 positionRight = new Vector3(lastPositionMineRight.x,360 );
                mineright.Deploy(positionRight, 0, -275, 1, 1);
                lastPositionMineLeft.x+=17.5f;
                lastPositionMineRight.x-=17.5f;
                iniMineCount--;
                if(iniMineCount==0)
                {
                    lastPositionMineLeft = position;
                    lastPositionMineRight = positionRight;
                    directMineCount =(int)(KJDice.NextValue*15 + 10);
                    caseMine =2;
                }
                
            }
            break;
        }
    }
    /// <summary>
    /// Starts the BrutalMine timer; EndGame removes it.
    /// </summary>
    static void SpawnBrutalMine()
    {
        KJTime.Add(SpawnBrutalMineTime, 0.1f, 0);     
    }

	/// <summary>
	/// Cargo never appears in the boss sub-sector.
	/// </summary>
	static void SpawnCargo()
	{
		if (ProfileController.SubSector == 6)
			return;
		
		Cargo cargo =  KJActivePool.GetNewOf<Cargo>("Cargo");
		cargo.Deploy();
	}
	
	/// <summary>
	/// Lays a diagonal, reversed-diagonal or flat line of slow mines across the top;
	/// Random.Range(1, 4) picks 1 to 3.
	/// </summary>
	static void SpawnLineMines()
	{
		Vector3 end = new Vector3(-360, 700);
		Vector3 start = new Vector3(360, 300);
		float distanceModifier = 80;
		// The count comes from the first start and end and is worked out before the switch: about
		// 823.6 / 80, giving 10 mines for every layout.
		int minesToSpawn = (int) (Vector3.Distance(start,end)/distanceModifier);
		int i = minesToSpawn;
		int dice = Random.Range(1,4);
		
		switch(dice)
		{
			case 1:
				end = new Vector3(-360, 700);
				start = new Vector3(360, 300);
				break;
			
			case 2:
				end = new Vector3(-360, 300);
				start = new Vector3(360, 700);
				break;
			
			case 3:
				end = new Vector3(-360, 700);
				start = new Vector3(360, 700);
				break;
			default:
				end = new Vector3(0, 700);
				start = new Vector3(0, 250);
				distanceModifier = 60;
				break;
		}
			
		for(;i>0;i--)
		{
			Mine mine = KJActivePool.GetNewOf<Mine>("Mine");
			// t runs from 1 down to 0.1, so mines go from start toward end and none lands exactly
			// on end.
			Vector3 position = Vector3.Lerp(end,start, (float)i/minesToSpawn); 
			mine.Deploy(position, 0, -40, 1, 1);
		}
	}
	
	/// <summary>
	/// Spawns two Support units in a line from the given side; does nothing after EndGame.
	/// </summary>
	public static void BurstSpawnSubSquad(int approachDir)
	{
		if(!WaveController.waveIsRunning)
			return;
		
		waveDataSingle.Calibrate(0, false, false, false);
		waveDataSingle.maneuver = SquadManeuver.SUPPORT;
		waveDataSingle.size = 2;
		waveDataSingle.OverridePatterns(EnemyPattern.Support);
		
		GameObject go = new GameObject();
		Squad squad = go.AddComponent<Squad>();
		squad.Deploy(waveDataSingle.maneuver, SquadFormation.Type.Line, waveDataSingle.size, waveDataSingle.unitPatterns, approachDir);
	}
	
	/// <summary>
	/// Spawns three units in a wedge from the given side, with the last calibration flag set; does
	/// nothing after EndGame.
	/// </summary>
	public static void BurstSpawnBossSquad(int approachDir)
	{
		if(!WaveController.waveIsRunning)
			return;
		
		waveDataSingle.Calibrate(0, false, false, true);
		waveDataSingle.maneuver = SquadManeuver.SUPPORT;
		waveDataSingle.size = 3;
		
		GameObject go = new GameObject();
		Squad squad = go.AddComponent<Squad>();
		squad.Deploy(waveDataSingle.maneuver, SquadFormation.Type.Wedge, waveDataSingle.size, waveDataSingle.unitPatterns, approachDir);
	}
	
	static void BurstSpawnGems()
	{	
		// The cap is applied before the int cast, so 3 gems need Level 50 or more, e.g. Level 40
		// gives 2.8, which becomes 2.
		int gemCount = (int)KJMath.Cap((Level+100)/50, 2, 3);
		
		float airTime = 100;
		
		RewardController.SpawnRewards(0, true, gemCount, airTime);
	}
	
	/// <summary>
	/// With a pre-boss story the warning follows after 1 second; without one it waits 5 seconds.
	/// </summary>
	private static void SpawnSectorBoss()
	{
		if(ProfileController.Sector.story_PreBoss!=-1)
		{
			ProfileController.Sector.DeployPreBossStory();
			KJTime.Add(DeploySectorBossActual, 1, 1);
		}
		else
		{
        KJTime.Add(DeploySectorBossActual, 5, 1); 
		}
	}

	private static void DeploySectorBossActual()
	{
		// The boss itself is deployed by GameController through this header's callback.
		UIController.ShowHeader("WARNING!", "BOSS INCOMING", GameController.Singleton.DeploySectorBoss, false, CombatHeader.ColorType.Red);		
		KJCanary.Singleton.SwitchToRendered();
	}
	
	#endregion
	
	#region Mod
	
	/// <summary>
	/// Maps the sub-wave mode to waveMod from 0 to 3; any other mode leaves the previous value in
	/// place.
	/// </summary>
	static void GetWavePatternModifier ()
	{
		switch (waveMode)
		{
		case WaveData.Mode.REWARD:
			waveMod = 0;
			break;
		case WaveData.Mode.LIGHT:
			waveMod = 1;
			break;
		case WaveData.Mode.MEDIUM:
			waveMod = 2;
			break;
		case WaveData.Mode.HEAVY:
			waveMod = 3;
		break;
		}
	}
	
	/// <summary>
	/// Sets the elite budget for the run. A min to max range is drawn with a seeded inclusive roll,
	/// e.g. Balanced gives 1 or 2, and the first two sub-sectors of sector 1 get none.
	/// </summary>
	static void SetEliteCountForType()
	{
		eliteDualSquad = false;
		switch(type)
		{
		case WaveController.Type.Balanced:
			eliteLimitMin = 1;
			eliteLimitMax = 2;
			break;
		case WaveController.Type.BulletHell:
			eliteLimitMin = 0;
			eliteLimitMax = 1;
			break;
			
		case WaveController.Type.AoE:
			eliteLimitMin = 0;
			eliteLimitMax = 1;
			break;
			
		case WaveController.Type.Mines:
			eliteLimitMin = 0;
			eliteLimitMax = 1;
			break;
			
		case WaveController.Type.BeamHell:
			eliteLimitMin = 0;
			eliteLimitMax = 1;
			break;
		case WaveController.Type.Homing:
			eliteLimitMin = 0;
			eliteLimitMax = 1;
			break;
		case WaveController.Type.Elite:
			eliteLimitMin = 4;
			eliteLimitMax = 4;
			eliteDualSquad = true;
			break;
		case WaveController.Type.Quest_Bonus:
			eliteLimitMin = 4;
			eliteLimitMax = 4;
			break;
		case WaveController.Type.Quest_Boss:
			eliteLimitMin = 2;
			eliteLimitMax = 2;
			break;
        case WaveController.Type.Raid:
            eliteLimitMin = 0;
            eliteLimitMax = 0;
            break;
        case WaveController.Type.Boss:
			eliteLimitMin = 0;
			eliteLimitMax = 0;
			break;
			default:
			eliteLimitMin = 0;
			eliteLimitMax = 1;
			break;
		}
		
		if(eliteLimitMin==eliteLimitMax)
		{
			eliteLimitCount = eliteLimitMax;
		}
		else
		{
			eliteLimitCount = KJDice.SeededRange(eliteLimitMin,  eliteLimitMax + 1);
		}
		
		if(ProfileController.SectorId == 1 && ProfileController.SubSector < 3)
		{
			eliteLimitCount = 0;
		}
	}
	
	/// <summary>
	/// Only the last sub-wave of a round can be an elite. A wave is forced when the elites left are
	/// at least maxWaves; otherwise the chance is their ratio, e.g. 1 elite with 3 rounds left
	/// gives a 33% roll. On the last round, where maxWaves is 0, any remaining elite is forced, so
	/// the division never sees 0.
	/// </summary>
	static bool IsEliteSquad
	{
		get
		{
			if(waveCount!=0)
			{
				return false;
			}
			if(eliteLimitCount==0)
			{
				return false;
			}
			
			int squadsLeft = maxWaves;
			if(eliteLimitCount>=squadsLeft)
			{
				return true;
			}
			else
			{
				int dice = (int)(100f*eliteLimitCount/squadsLeft);
				return KJDice.Roll(dice);
			}
			
		}
	}
	
	/// <summary>
	/// maxWaves counts the rounds after the first: 2 + SubSector / 2 capped at 4, e.g. sub-sector 1
	/// gives 2 and sub-sector 4 gives 4, then a type adjustment. Raid gets 0, so it goes straight
	/// to its boss once the field is empty.
	/// </summary>
	static void SetMaxWavesForType()
	{
		maxWaves = 2 + ProfileController.SubSector/2;
		if(maxWaves>4)
		{
			maxWaves = 4;
		}
		switch(type)
		{
		case WaveController.Type.BulletHell:
			maxWaves+=1;
			break;
		case WaveController.Type.BeamHell:
			maxWaves+=1;
			break;
		case WaveController.Type.AoE:
			maxWaves+=1;
			break;
		case WaveController.Type.Homing:
			maxWaves+=1;
			break;
		case WaveController.Type.Mines:
			maxWaves+=1;
			break;
		case WaveController.Type.Quest_Bonus:
			maxWaves+=1;
			break;
		case WaveController.Type.Quest_Boss:
			maxWaves = 4;
			break;
		case WaveController.Type.Boss:
			maxWaves = 2;
			break;
        case WaveController.Type.Raid:
            maxWaves = 0;
            break;
        default:
			break;
			
		}
	}
	
	/// <summary>
	/// Requests the sub-wave count for each round by type and builds the pattern; Raid asks for 0,
	/// which leaves the round empty.
	/// </summary>
	public static void SetWaveCount()
	{
		switch(type)
		{
		case WaveController.Type.Elite:
			waveCount = 4;
			break;
		case WaveController.Type.BulletHell:
			waveCount = 5;
			break;
			
		case WaveController.Type.BeamHell:
			waveCount = 5;
			break;
		case WaveController.Type.Homing:
			waveCount = 5;
			break;
			
		case WaveController.Type.AoE:
			waveCount = 4;
			break;
			
		case WaveController.Type.Mines:
			waveCount = 5;
			break;
		case WaveController.Type.Quest_Bonus:
			waveCount = 5;
			break;
        case WaveController.Type.Raid:
            waveCount = 0;
            break;
        default:
			waveCount = 4;
			break;
		}
		
		GenerateSubWaves(waveCount);
	}

	/// <summary>
	/// Rebuilds every spawn interval from the type and Level and arms the timers; the count 1 marks
	/// one-shot calls.
	/// </summary>
	public static void SetSpawnTimers(bool burstExecute = true)
	{
		standardWaveGap = 1f;
		singleSquadGap = standardWaveGap * 3.7f;
		singleMineGap = standardWaveGap * 3.7f;
		float moveMine =0;
		switch(type)
		{
			case WaveController.Type.Balanced:
				singleRockGap = 2.5f;
				break;
			case WaveController.Type.BulletHell:
				standardWaveGap = 1.2f;
				singleMineGap = 0;
				singleRockGap = 2.25f;
			break;
			
			case WaveController.Type.BeamHell:
				standardWaveGap = 0.9f;
				singleMineGap = 0;
			    singleRockGap = 1.5f;
			break;
			
			case WaveController.Type.Mines:
				singleMineGap = 0;
				moveMine = 1.5f;
                singleRockGap = 1f;
			break;
		
		
			case WaveController.Type.Quest_Bonus:
				singleRockGap = 0;
				singleMineGap = 0;
			break;
		
			case WaveController.Type.Quest_Boss:
				singleRockGap = 0;
				singleMineGap = 0;
			break;
            case WaveController.Type.Raid:
                singleRockGap = 0;
                singleMineGap = 0;
            break;
            case WaveController.Type.Boss:
				singleRockGap = 0;
				singleMineGap = 0;
				break;
		default:
			standardWaveGap = 1f;	
			singleRockGap = 2.25f;
			break;
			
		}
		
		
		
		// Early levels slow waves and rocks and turn off mines, e.g. Balanced rocks: Level < 3
		// gives 12.5 s, < 7 gives 7.5 s, < 12 gives 4.375 s, < 20 gives 3.125 s.
		if(Level < 3)
		{
			singleMineGap = 0;
			standardWaveGap *= 1.35f;
			singleRockGap *=5;
			singleSquadGap = standardWaveGap * 3.7f;
		}
		
		else if (Level < 7)
		{
			singleMineGap = 0;
			singleRockGap *= 3;
		}
		
		else if (Level < 12)
		{
			singleMineGap *= 1.75f;
			singleRockGap *= 1.75f;
		}
		
		else if (Level < 20)
		{
			singleMineGap *= 1.25f;
			singleRockGap *= 1.25f; 
		}
		
		if(NetworkController.Singleton.isMultiplayer)
		{
			standardWaveGap -= 0.15f;
		}
        // Timed challenge types have no squad waves; their end comes from a fixed timer instead of
        // CalibrateNextWave.
        if(type!=WaveController.Type.BrutalRock && type!=WaveController.Type.BrutalMine && type!=WaveController.Type.Platform)
    		KJTime.Add(Run, standardWaveGap, 0);
        // BrutalRock replaces the scaled rock gap, e.g. Level < 5 gives 2 * 0.1 = one rock every
        // 0.2 s, for 60 seconds.
        if(type==WaveController.Type.BrutalRock)
        {  
            KJTime.Add(EndGame,60,1);
            if(Level < 5)
            {
                singleRockGap = 2;
            }
            else if(Level < 10)
            {
                singleRockGap = 1.6f;
            }
            else if(Level < 15)
            {
                singleRockGap = 1.3f;
            }
            else
            {
                singleRockGap = 1f;
            }
            singleRockGap *=0.1f;
            singleMineGap = 0;
        }
        if(type==WaveController.Type.BrutalMine)
        {  
            KJTime.Add(EndGame,60,1);
            singleRockGap = 0;
            singleMineGap = 0;
            SpawnBrutalMine();
        }
        if(type==WaveController.Type.Platform)
        {  
            singleRockGap = 0;
            singleMineGap = 0;

            // Platform runs for 66 seconds and ends through EndPlatform, which adds 10 more before
            // the win.
            KJTime.Add(EndPlatform,66,1);
             SpawnPlatform();
            KJTime.Add(SpawnPlatform, 11, 0);
            KJTime.Add(SpawnWall, 4.5f, 0);
        }
		// A 15% cargo chance for the ordinary types, never on the very first sub-sector.
		if (KJDice.Roll(15) 
		    && type != WaveController.Type.BrutalMine 
            && type != WaveController.Type.BrutalRock            
            && type != WaveController.Type.Platform                
		    && type != WaveController.Type.Quest_Bonus 
		    && type != WaveController.Type.Quest_Boss 
            && type != WaveController.Type.Raid)
		{
			if(ProfileController.SubSector > 1 || ProfileController.SectorId > 1)
			{
				SpawnCargo();
			}
		}
		
		
		// No rocks on sector 1, sub-sector 1; a gap of 0 means the spawner is not armed.
		if(ProfileController.SectorId > 1 || ProfileController.SubSector > 1)
		{
            if(singleRockGap!=0)
            {
                KJTime.Add(SpawnRock, singleRockGap, 0);
            }
		}
		
		if(singleMineGap != 0)
		{
			KJTime.Add(SpawnSingleMine, singleMineGap, 0);
		}
		
		if(moveMine != 0)
		{
			KJTime.Add(SpawnLineMines, moveMine, 1);
		}
		
		// Calls Run at once so the first tick does not wait a full gap.
		if(burstExecute)
			WaveController.Run();
	}

	#endregion

    /// <summary>
    /// True only while SectorsUnlocked is from 82 to 89.
    /// </summary>
    public static bool CanSpawnRival
	{
		get
		{
			int wallSector = 81;
			int bossRushSector = 90;
			
			if(ProfileController.SectorsUnlocked > wallSector && ProfileController.SectorsUnlocked < bossRushSector)
			{
				return true;
			}
			return false;
		}
	}
    /// <summary>
    /// Stops new platforms and schedules the win 10 seconds later; walls keep spawning until
    /// EndGame removes their timer.
    /// </summary>
    public static void EndPlatform()
    {
        // Cleared so that the next Platform run builds a fresh platformList.
        hasPlatformList = false;
        KJTime.Remove(SpawnPlatform);
        KJTime.Add(EndGame,10,1);
   }
    /// <summary>
    /// Shared win path of cleared and timed sectors. It stops every spawner so nothing deploys after
    /// WinGame.
    /// </summary>
    public static void EndGame()
    {
        // Clearing this first makes the burst spawners return without deploying anything.
        WaveController.waveIsRunning = false;
        KJTime.Remove(WaveController.SpawnBrutalMineTime);
        KJTime.Remove(WaveController.SpawnRock);
        KJTime.Remove(WaveController.SpawnSingleMine);
        KJTime.Remove(WaveController.SpawnWall);
        KJCanary.Singleton.SwitchToAmbience();
        WaveController.ClearSpawnTimers();
        GameController.WinGame();
    }
    
    
}
