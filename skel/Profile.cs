// Throw-away skeleton: declarations only, replaced by the real classes.
using System.Collections.Generic;
using UnityEngine;
public class ProfileController
{
	public static ProfileController Singleton { get; set; }
	public static int SectorLevel { get; set; }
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
	public static int ShipId { get; set; }
	public static string DisplayName { get; set; }
	public static string SocialName { get; set; }
	public static string SocialUserName { get; set; }
	public static string SocialId { get; set; }
	public static string VersionID { get; set; }
	public static RivalData Rival { get; set; }
	public static int isLoadDataAsInt;
	public static void Reset() { }
	public static void SetGemsAndRank(int gems, float rank) { }
	public static void SetSector(int sectorId) { }
	public static void CalibrateStats() { }
	public int narrativeProgress;
	public int isGuest;
	public bool isOffline;
	public bool lowGraphic;
	public bool hasGoldReward;
	public bool isFightingRival;
	public int shipId;
	public bool[] shipUnlockStatus;
	public int[] shipUpgradeLevel;
	public List<bool> tutorialStatus;
	public List<ItemBasic> inventoryList;
	public List<ItemBasic> equipList;
	public Stats finalStats;
	public int countPlayForAds;
	public float currentIntervalTimer;
	public string targetOfferAdsTime;
}
public class SectorData
{
	public int overWrite;
	public int bossOveride;
	public int story_PreBoss;
	public void DeployPreBossStory() { }
}
public class SocialController
{
	public static string id;
	public static bool isLoggedIn;
	public static string sessionID;
	public static List<FriendItem> allAmazonFriendList;
	public static List<FriendItem> friendListConfirmed;
	public static void RequestLoadBigData() { }
	public static void LoadSocialGuestID() { }
	public static void SavePostGame() { }
	public static void RequestSaveBigData(KJTime.TimeDelegate onComplete, KJTime.TimeDelegate onFail) { }
}
public class ItemBasic
{
	public int seed;
	public int level;
	public int upgradeLevel;
	public int rarity;
	public int moduleId;
	public bool isNew;
	public object module;
	public int EffectiveLevel { get; set; }
	public float FinalModulePower { get; set; }
	public static ItemBasic LoadItem(int level, int seed, int upgradeLevel, int rarity, int moduleId, bool isNew) { return default; }
}
public class RivalData
{
	public int sector;
	public int shipId;
	public string facebook_id;
	public string displayName;
	public Stats stats;
	public List<ModuleData> moduleDataList;
	public List<ItemBasic> equipList;
}
public class ModuleData
{
	public int moduleId;
	public int moduleLevel;
	public float modulePower;
}
public class Stats
{
	public float damage;
	public float life;
	public float armor;
	public float lifePoints;
	public void Calibrate() { }
	public static float NGVForLevel(float level) { return default; }
	public static float EnemyDifficultyFactor(float factor, float level) { return default; }
	public static float BoxCostForLevel(float level) { return default; }
}
public class MenuController
{
	public static bool HasTutorialPrompt { get; set; }
	public static void LoadToScene(int sceneIndex) { }
}
