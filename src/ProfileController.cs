using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's profile: progress and currencies are static, the rest sits on Singleton.
/// The first use resets it to a new player.
/// </summary>
public class ProfileController
{
	public static ProfileController Singleton { get; set; }
	public static int SectorId { get; set; }
	public static int SubSector { get; set; }
	public static int SectorsUnlocked { get; set; }
	public static SectorData Sector { get; set; }
	public static bool hasCollectedCargo;
	public static bool secretMission;
	public static bool secretBoss;
	public static bool secretRaid;
	public static bool previewMode;
	public static bool allyStandby;
	public static float Gems { get; set; }
	public static float Credits { get; set; }
	public static int GemDoubleAsInt { get; set; }
	public static float Rank { get; set; }
	public static float ShipParts { get; set; }
	public static float RaidLevel { get; set; }
	public static float RaidProgress { get; set; }
	public static long RefillMarkedTime { get; set; }
	public static long MarkQuestTime { get; set; }
	public static long MarkQuestBossTime { get; set; }
	public static long MarkRaidTime { get; set; }
	public static int HelpedFriends { get; set; }
	public static int HelpedStrangers { get; set; }
	public static int Hearts { get; set; }
	public static string DisplayName { get; set; }
	public static string SocialName { get; set; }
	public static string SocialUserName { get; set; }
	public static string SocialId { get; set; }
	public static string VersionID { get; set; } = "0.365";
	public static RivalData Rival { get; set; }
	public static int isLoadDataAsInt;

	public int narrativeProgress;
	public int isGuest;
	public bool isOffline;
	public bool lowGraphic;
	public bool hasGoldReward;
	public bool isFightingRival;
	public int shipId;
	// Six ships; only the first is unlocked for a new player.
	public bool[] shipUnlockStatus = { true, false, false, false, false, false };
	public int[] shipUpgradeLevel = new int[6];
	public List<bool> tutorialStatus = new List<bool>(new bool[40]);
	public List<ItemBasic> inventoryList = new List<ItemBasic>();
	public List<ItemBasic> equipList = new List<ItemBasic>();
	public Stats finalStats = new Stats();
	public int countPlayForAds;
	public float currentIntervalTimer;
	public string targetOfferAdsTime = string.Empty;

	static ProfileController()
	{
		Reset();
	}

	/// <summary>
	/// The level the current sector plays at.
	/// </summary>
	public static int SectorLevel { get { return SectorId; } }

	public static int ShipId
	{
		get { return Singleton.shipId; }
		set { Singleton.shipId = value; }
	}

	/// <summary>
	/// A new player: sector 1, sub-sector 1, no tutorial done, no items, an empty rival.
	/// </summary>
	public static void Reset()
	{
		Singleton = new ProfileController();
		SetSector(1);
		SubSector = 1;
		SectorsUnlocked = 1;
		hasCollectedCargo = secretMission = secretBoss = secretRaid = previewMode = allyStandby = false;
		Gems = Credits = Rank = ShipParts = RaidLevel = RaidProgress = 0;
		GemDoubleAsInt = HelpedFriends = HelpedStrangers = 0;
		RefillMarkedTime = MarkQuestTime = MarkQuestBossTime = MarkRaidTime = 0;
		Hearts = 4;
		DisplayName = "Pilot";
		SocialName = "Unnamed";
		SocialUserName = SocialId = string.Empty;
		Rival = new RivalData();
	}

	public static void SetGemsAndRank(int gems, float rank)
	{
		Gems = gems;
		Rank = rank;
	}

	public static void SetSector(int sectorId)
	{
		SectorId = sectorId;
		Sector = new SectorData();
	}

	/// <summary>
	/// The ship gives the base, growing with its id and upgrade level; each equipped item adds to
	/// it by its effective level.
	/// </summary>
	public static void CalibrateStats()
	{
		Stats stats = Singleton.finalStats;
		float shipLevel = 1f + ShipId + Singleton.shipUpgradeLevel[ShipId];
		stats.damage = 10f * shipLevel;
		stats.life = 100f * shipLevel;
		stats.armor = 5f * shipLevel;
		foreach (ItemBasic item in Singleton.equipList)
		{
			stats.damage += item.EffectiveLevel;
			stats.life += 10f * item.EffectiveLevel;
			stats.armor += item.EffectiveLevel / 2f;
		}
		stats.Calibrate();
	}
}
