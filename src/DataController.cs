/*
 * Saves and restores the player profile in two forms: local PlayerPrefs values and SocialData
 * lists or decoded dictionaries exchanged with the social server. Startup runs through
 * CheckAndLoad, then FB.Init, then OnFBCheck. A logged-in player asks the server for the big data.
 * Anyone else falls back to LoadAllData, which accepts local data only when the stored version
 * mark equals VersionMark and otherwise wipes PlayerPrefs. Every method reads or writes the shared
 * ProfileController state. Lists are flattened into text with '#' between records and '*' between
 * the fields of one record, and the matching decoder must split them the same way.
 */
using System;
using System.Collections.Generic;
using Facebook.Unity;
using KJMath = KJUtilities.KJMath;

using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

/// <summary>
/// Data controller handles how the data is saved and loaded.
/// Information are encode and decode in this script.
/// </summary>

public class DataController
{
    /// <summary>
    /// The version mark. Please put your game version here.
    /// That way saved data deletion can still happen if you have future version update with different data types.
    /// </summary>
    private const float VersionMark = 0.365f;

    /// <summary>
    /// These strings are used as PlayerPrefs keys and, for many of them, as field names in the
    /// SocialData payloads and decoded dictionaries. Changing a value stops already saved local
    /// data and existing server fields from being found.
    /// </summary>
    private const string tVersion = "tVersion";
    private const string tSaveId = "tSaveId";
    private const string tCallerId = "tCallerId";
    private const string tIsGuest = "tIsGuest";
    private const string tUserName = "tUserName";
    /// <summary>
    /// Unlike its neighbours, the stored key text here is "name" and "DisplayName", not the
    /// constant's own name.
    /// </summary>
    private const string tName = "name";
    private const string tDisplayName = "DisplayName";

    private const string tCredit = "tCredit";
    private const string tGem = "tGem";
    private const string tGemDouble = "tGemDouble";
    private const string tRank = "tRank";
    private const string tHeart = "tHeart";
    private const string tRefillMark = "tRefillMark";
    private const string tSector = "tSector";
    private const string tSectorsUnlocked = "tSectorsUnlocked";
    private const string tSubSector = "tSubSector";
    private const string tShipId = "tShipId";
    private const string tShipUnlock = "tShipUnlock";
    private const string tShipUpgrade = "tShipUpgrade";
    private const string tItems = "tItems";
    private const string tEquipment = "tEquipment";
    private const string tRaidLevel = "tRaidLevel";
    private const string tRaidProgress = "tRaidProgress";
    private const string tMarkRaidTime = "tMarkRaidTime";

    // Social Specific
    private const string tCore = "tCore";
    private const string tStats = "tStats";
    private const string tModules = "tModules";
    private const string tHelpedFriends = "tHelpedFriends";
    private const string tHelpedStrangers = "tHelpedStrangers";
    private const string tIdOfHelper = "tIdOfHelper";
    private const string tGoldReward = "tGoldReward";
    private const string tTutorialArray = "tTutorialArray";
    private const string tNarrativeProgress = "tNarrativeProgress";




    /// <summary>
    /// '#' separates records (one item, ship flag, tutorial flag or module). '*' separates the
    /// fields inside one record. Encoded values must contain neither character, or decoding splits
    /// in the wrong place.
    /// </summary>
    private const char MainDivider = '#';
    private const char SubDivider = '*';


    /// <summary>
    /// Unity PlayerPrefs has no long setter, so these long timestamps are stored as strings through
    /// ToString and read back with Int64.Parse.
    /// </summary>
    private const string tMarkQuestTime = "tMarkQuestTime";
    private const string tMarkQuestBossTime = "tMarkQuestBossTime";

    private const string sessionID = "session_id";

    private const string versionID = "version_game";

    #region PlayerPref encode List only

    /// <summary>
    /// These keys are not read or written anywhere in this class. They are public so other code can
    /// use the same PlayerPrefs keys.
    /// </summary>
    public const string tControlMode = "tControlMode";
    public const string tSensitivity = "tSensitivity";

    #endregion

    public const string tGuestKey = "tGuestKey";

    // IAP Ads
    public const string tCurrentOfferTimer = "tCurrentOfferTimer";
    public const string tCurrentIntervalTimer = "tCurrentIntervalTimer";
    public const string tCountPlayForAds = "tCountPlayForAds";
    public const string tTargetOfferAdsTime = "tTargetOfferAdsTime";

    /// <summary>
    /// Returns an empty string when no guest key has been stored. The setter flushes with
    /// PlayerPrefs.Save straight away instead of waiting for the next SaveAllData.
    /// </summary>
    public static string GuestKey {
		get {
			string result = PlayerPrefs.GetString (tGuestKey, string.Empty);
			return result;
		}
		set {
			PlayerPrefs.SetString (tGuestKey, value);
			PlayerPrefs.Save ();
		}
	}

    /// <summary>
    /// Entry point for loading. It shows the wait popup, then initialises the Facebook SDK, which
    /// calls OnFBCheck once initialisation finishes; all routing to the server or local data
    /// happens there.
    /// </summary>
    public static void CheckAndLoad() 
    {

        UIController.ShowWait (15.0F);
        FB.Init (OnFBCheck);
    }

    /// <summary>
    /// Reads only the saved social id, with no version check like LoadAllData's. It yields an empty
    /// string when nothing was saved.
    /// </summary>
    public static void LoadSocialId()
    {
        ProfileController.SocialId = PlayerPrefs.GetString(tSaveId, string.Empty);
    }

    /// <summary>
    /// When logged in, the Facebook user id becomes SocialController.id before the server request,
    /// so that request and later payloads carry it. OnLoginSuccess is handed to KJTime.Add instead
    /// of running here. When not logged in, the popup is closed and the local save is tried.
    /// </summary>
    private static void OnFBCheck()
    {
        if (FB.IsLoggedIn)
        {
            SocialController.id = AccessToken.CurrentAccessToken.UserId;
			SocialController.isLoggedIn = true;
			SocialController.RequestLoadBigData ();
			KJTime.Add (OnLoginSuccess, 5.0f, 1);
        }
        else
        {
            UIController.ClosePopUp ();
            OnLoginFail ();
        }
    }

    /// <summary>
    /// Closes the wait popup and loads scene 2, the same scene a successful local load leads to.
    /// </summary>
    public static void OnLoginSuccess()
    {
        UIController.ClosePopUp ();
        MenuController.LoadToScene (2);
    }


    /// <summary>
    /// LoadAllData returns true only when the stored version mark matches, which leads to scene 2.
    /// On false all PlayerPrefs have already been deleted, and scene 12 is loaded instead.
    /// </summary>
    private static void OnLoginFail()
    {
        UIController.ClosePopUp ();
        if ( LoadAllData () )
        {
            MenuController.LoadToScene (2);
        }
        else
        {
            MenuController.LoadToScene (12);
        }
    }

    /// <summary>
    /// Builds the full profile snapshot sent to the server. overrideId uses the string "NULL" as
    /// its "no override" marker, not a null reference. An id of "0" triggers LoadSocialGuestID
    /// first, so the id read below is refreshed before it goes into "username" and tCallerId.
    /// </summary>
    public static List<SocialData> EncodedBigData(string action, string overrideId = "NULL")
    {
        if (SocialController.id == "0") {
			SocialController.LoadSocialGuestID ();
		}

        List<SocialData> dataList = new List<SocialData>();
        dataList.Add(new SocialData("action", action));

        dataList.Add(new SocialData("username", SocialController.id));
        dataList.Add(new SocialData(tName, ProfileController.SocialName));
        dataList.Add(new SocialData(tDisplayName, ProfileController.DisplayName));
        dataList.Add(new SocialData(tIsGuest, ProfileController.Singleton.isGuest));

        // Without an override, tID is the caller's own id. With one, tID names another player, and
        // tAllyShipId takes the shipId of the first matching entry in allAmazonFriendList, or 0
        // when that id is not in the list.
        if (overrideId == "NULL")
        {
            dataList.Add(new SocialData("tID", SocialController.id));
        }
        else
        {
            dataList.Add(new SocialData("tID", overrideId));
            bool isFriend = false;
            foreach (FriendItem friend in SocialController.allAmazonFriendList)
            {
                if (friend.id == overrideId)
                {
                    isFriend = true;
                    dataList.Add(new SocialData("tAllyShipId", friend.shipId));
                    break;
                }
            }
            if (isFriend == false)
            {
                dataList.Add(new SocialData("tAllyShipId", 0));
            }
        }
       
        dataList.Add(new SocialData(tCallerId, SocialController.id));
        // The version mark is sent as a float, the same value LoadAllData compares against
        // locally.
        dataList.Add(new SocialData(tVersion, VersionMark));

        dataList.Add(new SocialData(tTutorialArray, EncodeTutorial()));
        dataList.Add(new SocialData(tNarrativeProgress, ProfileController.Singleton.narrativeProgress));
        // Gems, Credits, ShipParts and the raid values are cast to int before sending. This
        // matches the Int32.Parse calls in DecodeBigData.
        dataList.Add(new SocialData(tGem, (int)ProfileController.Gems));
        dataList.Add(new SocialData(tGemDouble, ProfileController.GemDoubleAsInt));
        
        dataList.Add(new SocialData(tCredit, (int)ProfileController.Credits));
        
        dataList.Add(new SocialData(tRank, ProfileController.Rank));
        dataList.Add(new SocialData(tSector, ProfileController.SectorId));
        dataList.Add(new SocialData(tSectorsUnlocked, ProfileController.SectorsUnlocked));
        dataList.Add(new SocialData(tSubSector, ProfileController.SubSector));
        // Timestamps go out as strings and come back through Int64.Parse in DecodeBigData.
        dataList.Add(new SocialData(tRefillMark, ProfileController.RefillMarkedTime.ToString()));

        dataList.Add(new SocialData(tMarkQuestTime, ProfileController.MarkQuestTime.ToString()));
        dataList.Add(new SocialData(tMarkQuestBossTime, ProfileController.MarkQuestBossTime.ToString()));

        dataList.Add(new SocialData(tHelpedFriends, ProfileController.HelpedFriends));
        dataList.Add(new SocialData(tHelpedStrangers, ProfileController.HelpedStrangers));
        // The helper id is taken from ProfileController.Rival, which DecodeRivalData replaces on
        // each rival load.
        dataList.Add(new SocialData(tIdOfHelper, ProfileController.Rival.facebook_id));

        // Both lists use EncodeItems, so an empty list is sent as "NULL" and DecodeItems will skip
        // it.
        dataList.Add(new SocialData(tItems, EncodeItems(ProfileController.Singleton.inventoryList)));
        dataList.Add(new SocialData(tEquipment, EncodeItems(ProfileController.Singleton.equipList)));

        dataList.Add(new SocialData(tShipId, ProfileController.ShipId));
        dataList.Add(new SocialData(tShipUnlock, EncodeShipsUnlock));

        dataList.Add(new SocialData(tCore, (int)ProfileController.ShipParts));

        dataList.Add(new SocialData(tRaidLevel, (int)ProfileController.RaidLevel));
        dataList.Add(new SocialData(tRaidProgress, (int)ProfileController.RaidProgress));
        dataList.Add(new SocialData(tMarkRaidTime, ProfileController.MarkRaidTime.ToString()));

        // EncodeStats calls ProfileController.CalibrateStats, so building this payload also
        // recalculates finalStats as a side effect.
        dataList.Add(new SocialData(tStats, EncodeStats()));
        dataList.Add(new SocialData(tModules, EncodeModules()));
        dataList.Add(new SocialData(sessionID, SocialController.sessionID));
        dataList.Add(new SocialData(versionID, ProfileController.VersionID));
        return dataList;
    }

    /// <summary>
    /// Restores the profile from a server dictionary. Reset runs first, so every optional field
    /// that is absent keeps its reset value. Keys read through the indexer must be present, or a
    /// KeyNotFoundException is thrown; a present key with a null value throws on ToString. These
    /// keys are tDisplayName, tGem, tRank, tCredit, tRefillMark, the sector keys, the helped
    /// counts, tGoldReward, tEquipment, tItems, tShipId, tShipUnlock and session_id.
    /// </summary>
    public static void DecodeBigData(Dictionary<string, object> socialDataList)
    {
        ProfileController.Reset();
        // The social name comes from local PlayerPrefs, not from the dictionary. It is the text
        // "tName" when none was ever saved.
        ProfileController.SocialName = PlayerPrefs.GetString(tName, "tName");
        ProfileController.DisplayName = socialDataList[tDisplayName].ToString();
        if (socialDataList[tNarrativeProgress] != null)
            ProfileController.Singleton.narrativeProgress = Int32.Parse(socialDataList[tNarrativeProgress].ToString());

        if (socialDataList[tTutorialArray] != null)
            DecodeTutorial(socialDataList[tTutorialArray].ToString());

        ProfileController.SetGemsAndRank(Int32.Parse(socialDataList[tGem].ToString()), float.Parse(socialDataList[tRank].ToString()));

        ProfileController.Credits = Int32.Parse(socialDataList[tCredit].ToString());

        // Optional field: a missing key or a null value leaves the reset value in place.
        if (socialDataList.ContainsKey(tGemDouble) && socialDataList[tGemDouble] != null)
        {
            ProfileController.GemDoubleAsInt = Int32.Parse(socialDataList[tGemDouble].ToString());
        }



        ProfileController.RefillMarkedTime = Int64.Parse(socialDataList[tRefillMark].ToString());

        ProfileController.SectorsUnlocked = Int32.Parse(socialDataList[tSectorsUnlocked].ToString());
        // SectorId is assigned first and then passed to SetSector.
        ProfileController.SectorId = Int32.Parse(socialDataList[tSector].ToString());
        ProfileController.SetSector(ProfileController.SectorId);
        ProfileController.SubSector = Int32.Parse(socialDataList[tSubSector].ToString());
        ProfileController.HelpedFriends = Int32.Parse(socialDataList[tHelpedFriends].ToString());
        ProfileController.HelpedStrangers = Int32.Parse(socialDataList[tHelpedStrangers].ToString());
        // Only the value 1 sets the gold reward flag. Any other integer clears it, and a
        // non-integer throws.
        ProfileController.Singleton.hasGoldReward = Int32.Parse(socialDataList[tGoldReward].ToString()) == 1 ? true : false;

        // The quest, boss and raid timers, ShipParts and the raid values are optional. Each is
        // parsed only when TryGetValue finds it with a non-null value.
        object temp;
        bool found = socialDataList.TryGetValue(tMarkQuestTime, out temp);
        if (found && temp != null)
        {
            ProfileController.MarkQuestTime = Int64.Parse(socialDataList[tMarkQuestTime].ToString());
        }

        object temp2;
        bool found2 = socialDataList.TryGetValue(tMarkQuestBossTime, out temp2);
        if (found2 && temp2 != null)
        {
            ProfileController.MarkQuestBossTime = Int64.Parse(socialDataList[tMarkQuestBossTime].ToString());
        }

        object temp3;
        bool found3 = socialDataList.TryGetValue(tMarkRaidTime, out temp3);
        if (found3 && temp3 != null)
        {
            ProfileController.MarkRaidTime = Int64.Parse(socialDataList[tMarkRaidTime].ToString());
        }

        object temp4 = null;
        bool found4 = socialDataList.TryGetValue(tCore, out temp4);
        if (found4 && temp4 != null)
        {
            ProfileController.ShipParts = Int32.Parse(socialDataList[tCore].ToString());
        }

        temp4 = null;
        found4 = socialDataList.TryGetValue(tRaidLevel, out temp4);
        if (found4 && temp4 != null)
        {
            ProfileController.RaidLevel = Int32.Parse(socialDataList[tRaidLevel].ToString());
        }

        temp4 = null;
        found4 = socialDataList.TryGetValue(tRaidProgress, out temp4);
        if (found4 && temp4 != null)
        {
            ProfileController.RaidProgress = Int32.Parse(socialDataList[tRaidProgress].ToString());
        }

        // DecodeItems returns before clearing when given "NULL" or an empty string, so an empty
        // server list leaves whatever Reset put in the profile lists.
        DecodeItems(socialDataList[tEquipment].ToString(), ProfileController.Singleton.equipList);
        DecodeItems(socialDataList[tItems].ToString(), ProfileController.Singleton.inventoryList);

        ProfileController.Singleton.shipId = Int32.Parse(socialDataList[tShipId].ToString());
        DecodeShipsUnlock(socialDataList[tShipUnlock].ToString());
        // The returned session id is stored on SocialController, and EncodedBigData sends it back
        // with the next payload.
        SocialController.sessionID = socialDataList[sessionID].ToString();

    }

    /// <summary>
    /// Builds the light request that carries only the action, guest flag, target and caller. The
    /// target is chosen in order of priority. An overrideId other than "NULL" wins; otherwise a
    /// random confirmed friend is picked, otherwise the caller's own id. For example, with three
    /// confirmed friends tID is one of their ids, and with none it equals SocialController.id.
    /// </summary>
    public static List<SocialData> EncodedSmallData(string action, string overrideId = "NULL")
    {
		if (SocialController.id == "0") {
			SocialController.LoadSocialGuestID ();
		}

        List<SocialData> dataList = new List<SocialData>();
        dataList.Add(new SocialData("action", action));
        dataList.Add(new SocialData(tIsGuest, ProfileController.Singleton.isGuest));

        string targetId = SocialController.id;

        if (SocialController.friendListConfirmed.Count > 0)
        {
            FriendItem friend = KJMath.RandomMemberOf(SocialController.friendListConfirmed, false);
            targetId = friend.id;
        }

        if (overrideId == "NULL")
        {
            dataList.Add(new SocialData("tID", targetId ));
        }
        else
        {
            dataList.Add(new SocialData("tID", overrideId));
        }
        dataList.Add(new SocialData(tCallerId, SocialController.id));
        return dataList;
    }

    /// <summary>
    /// Accepts rival data only when facebook_id is present, non-null and not "-1". Otherwise
    /// ProfileController.Rival becomes an empty RivalData and false is returned. The rival's sector
    /// is taken from tSectorsUnlocked, so it is the unlocked count rather than the current sector,
    /// and a null value gives 0. A null ship id leaves shipId at its default.
    /// </summary>
    public static bool DecodeRivalData(Dictionary<string, object> socialDataList)
    {
        RivalData data = new RivalData();

        if (socialDataList.ContainsKey("facebook_id") && socialDataList["facebook_id"] != null &&  socialDataList["facebook_id"].ToString() != "-1")
        {
            if (socialDataList[tSectorsUnlocked] != null)
                data.sector = Int32.Parse(socialDataList[tSectorsUnlocked].ToString());
            else
                data.sector = 0;
            if (socialDataList[tShipId] != null)
            {
                data.shipId = Int32.Parse(socialDataList[tShipId].ToString());
            }
            if (socialDataList.ContainsKey("facebook_id"))
                data.facebook_id = socialDataList["facebook_id"].ToString();
            else
                data.facebook_id = socialDataList["guest_id"].ToString();

            data.displayName = socialDataList[tDisplayName].ToString();

            // Stats and modules are required entries, while equipment is decoded only when the key
            // exists.
            DecodeRivalStats(socialDataList[tStats].ToString(), data);
            DecodeRivalModules(socialDataList[tModules].ToString(), data);
            if ( socialDataList.ContainsKey(tEquipment) )
            {
                DecodeItems(socialDataList[tEquipment].ToString(), data.equipList);
            }

            // The rival's ship is copied into the first cached friend with the same id. A later
            // EncodedBigData that overrides to that friend then sends this shipId as tAllyShipId.
            foreach ( FriendItem friend in SocialController.allAmazonFriendList )
            {
                if (friend.id == data.facebook_id)
                {
                    friend.shipId = data.shipId;
                    break;
                }
            }

            // Rival is replaced only after all parsing succeeded, so a throwing parse leaves the
            // previous rival in place.
            ProfileController.Rival = data;

            return true;
        }
        else
        {
            ProfileController.Rival = new RivalData();
            return false;
        }
    }

    /// <summary>
    /// Handed to UIController.ShowWait by the post-game path below. Whatever ShowWait does with it
    /// reruns the whole post-game save, including the local writes.
    /// </summary>
    private static void SavePostGame()
    {
        SaveAllData(true);
    }

    /// <summary>
    /// The remote part depends on state. When offline or not logged in, onSaveComplete runs at
    /// once, before the local writes below. When logged in after a game,
    /// SocialController.SavePostGame runs and neither callback is used. Otherwise
    /// RequestSaveBigData receives both callbacks. The local PlayerPrefs block always runs
    /// afterwards.
    /// </summary>
    public static void SaveAllData(bool postGame = false, KJTime.TimeDelegate onSaveComplete = null, KJTime.TimeDelegate onSaveFail = null)
    {
        if (ProfileController.Singleton.isOffline)
        {
            if (onSaveComplete != null)
            {
                onSaveComplete();
            }
        }
        else if ( SocialController.isLoggedIn )
        {
            if (postGame)
            {
                UIController.ShowWait(15.0f, null, SavePostGame, null, true);
                SocialController.SavePostGame();
            }
            else
            {
                SocialController.RequestSaveBigData(onSaveComplete, onSaveFail);
            }
        }
        else
        {
            if (onSaveComplete != null)
            {
                onSaveComplete();
            }
        }

        // Writing VersionMark is what lets a later LoadAllData accept this save. Without it the
        // next start would delete everything.
        PlayerPrefs.SetFloat(tVersion, VersionMark);
        PlayerPrefs.SetInt(tGem, (int)ProfileController.Gems);

        PlayerPrefs.SetInt(tNarrativeProgress, ProfileController.Singleton.narrativeProgress);

        PlayerPrefs.SetInt(tCredit, (int)ProfileController.Credits);

        PlayerPrefs.SetInt(tIsGuest, ProfileController.Singleton.isGuest);
        PlayerPrefs.SetString(tUserName, ProfileController.SocialUserName);

        PlayerPrefs.SetString(tTutorialArray, EncodeTutorial());

        PlayerPrefs.SetString(tName, ProfileController.SocialName);
        PlayerPrefs.SetString(tDisplayName, ProfileController.DisplayName);


        PlayerPrefs.SetString(tSaveId, ProfileController.SocialId);
        PlayerPrefs.SetInt(tGemDouble, ProfileController.GemDoubleAsInt);

        PlayerPrefs.SetFloat(tRank, ProfileController.Rank);
        PlayerPrefs.SetInt(tSector, ProfileController.SectorId);
        PlayerPrefs.SetInt(tSectorsUnlocked, ProfileController.SectorsUnlocked);
        PlayerPrefs.SetInt(tSubSector, ProfileController.SubSector);

        PlayerPrefs.SetInt(tCore, (int)ProfileController.ShipParts);

        PlayerPrefs.SetInt(tRaidLevel, (int)ProfileController.RaidLevel);
        PlayerPrefs.SetInt(tRaidProgress, (int)ProfileController.RaidProgress);

        // The ad counters and timers are persisted only here, never in the server payload.
        PlayerPrefs.SetInt(tCountPlayForAds, ProfileController.Singleton.countPlayForAds);
        PlayerPrefs.SetFloat(tCurrentIntervalTimer, ProfileController.Singleton.currentIntervalTimer);
        PlayerPrefs.SetString(tTargetOfferAdsTime, ProfileController.Singleton.targetOfferAdsTime);
        PlayerPrefs.SetInt("isLoadData", ProfileController.isLoadDataAsInt);

        // Both helpers are called with false so they skip their own flush, and the single
        // PlayerPrefs.Save below writes the whole batch.
        SaveItem(false);
        SaveTime(false);

        PlayerPrefs.Save();
    }

    /// <summary>
    /// Writes and flushes only the social name, leaving every other key untouched.
    /// </summary>
    public static void SaveSocialData()
    {
        PlayerPrefs.SetString(tName, ProfileController.SocialName);
        PlayerPrefs.Save();
    }


    /// <summary>
    /// Falls back to "Unnamed" when no name was saved.
    /// </summary>
    public static void LoadSocialData(  )
    {
        ProfileController.SocialName = PlayerPrefs.GetString( tName, "Unnamed");
    }


    /// <summary>
    /// Each of these three timer savers writes a single long timestamp as a string and flushes
    /// immediately.
    /// </summary>
    public static void SaveTimeQuest()
    {
        PlayerPrefs.SetString(tMarkQuestTime, ProfileController.MarkQuestTime.ToString());
        PlayerPrefs.Save();
    }

    public static void SaveTimeQuestBoss()
    {
        PlayerPrefs.SetString(tMarkQuestBossTime, ProfileController.MarkQuestBossTime.ToString());
        PlayerPrefs.Save();
    }

    public static void SaveTimeRaid()
    {
        PlayerPrefs.SetString(tMarkRaidTime, ProfileController.MarkRaidTime.ToString());
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Hearts are stored only in PlayerPrefs, since EncodedBigData has no heart field. Passing
    /// false leaves the flush to the caller, as SaveAllData does.
    /// </summary>
    public static void SaveTime( bool autoSave = true )
    {
        PlayerPrefs.SetInt(tHeart, ProfileController.Hearts);
        PlayerPrefs.SetString(tRefillMark, ProfileController.RefillMarkedTime.ToString() );
        if ( autoSave ) PlayerPrefs.Save();
    }

    /// <summary>
    /// Saves inventory, equipment, the selected ship and the ship unlock flags. Passing false
    /// defers the flush to the caller.
    /// </summary>
    public static void SaveItem( bool autoSave = true )
    {
        PlayerPrefs.SetString(tItems, EncodeItems(ProfileController.Singleton.inventoryList) );
        PlayerPrefs.SetString(tEquipment, EncodeItems(ProfileController.Singleton.equipList));
        PlayerPrefs.SetInt(tShipId, ProfileController.ShipId);
        PlayerPrefs.SetString(tShipUnlock, EncodeShipsUnlock);
        if ( autoSave ) PlayerPrefs.Save();
    }

    /// <summary>
    /// Compares the stored float with VersionMark exactly. A missing key reads as 0, so a fresh
    /// install fails the check. Both sides pass through the same float constant, so a save written
    /// by this build matches: 0.365f stored gives 0.365f read back and the data loads. A save from
    /// another mark triggers ResetAllData, which deletes every key, and the method returns false.
    /// </summary>
    public static bool LoadAllData()
    {
		Debug.Log ("Loading Data!");
        if ( PlayerPrefs.GetFloat(tVersion) == VersionMark )
        {
            ProfileController.Reset();

            ProfileController.SocialName = PlayerPrefs.GetString( tName, "Unnamed");
            ProfileController.SocialUserName = PlayerPrefs.GetString(tUserName, tUserName);
            ProfileController.DisplayName = PlayerPrefs.GetString(tDisplayName, "tDisplayName");
            // The "NULL" default makes DecodeTutorial keep the tutorialStatus left by Reset.
            DecodeTutorial(PlayerPrefs.GetString(tTutorialArray, "NULL"));

            ProfileController.SocialId = PlayerPrefs.GetString(tSaveId, string.Empty);
            // Keeps SocialController.id aligned with the locally saved social id, which may be
            // empty.
            SocialController.id = ProfileController.SocialId;

            ProfileController.Singleton.isGuest = PlayerPrefs.GetInt(tIsGuest, 0);
            ProfileController.SetGemsAndRank(PlayerPrefs.GetInt(tGem, 0), PlayerPrefs.GetFloat(tRank, 0));
            ProfileController.Credits = PlayerPrefs.GetInt(tCredit, 0);
            ProfileController.GemDoubleAsInt = PlayerPrefs.GetInt(tGemDouble, 0);
            ProfileController.Singleton.narrativeProgress = PlayerPrefs.GetInt(tNarrativeProgress, 0);

            // Defaults used when a key is missing: 4 hearts, and sector, unlocked sectors and
            // sub-sector all at 1.
            ProfileController.Hearts = PlayerPrefs.GetInt( tHeart, 4);
            // Convert.ToInt64 turns the "0" default into 0, and a non-numeric stored string
            // throws.
            ProfileController.RefillMarkedTime = Convert.ToInt64(PlayerPrefs.GetString(tRefillMark, "0"));

            ProfileController.SectorId = PlayerPrefs.GetInt(tSector, 1);
            ProfileController.SectorsUnlocked = PlayerPrefs.GetInt(tSectorsUnlocked, 1);
            ProfileController.SubSector = PlayerPrefs.GetInt(tSubSector, 1);

            ProfileController.ShipParts = PlayerPrefs.GetInt(tCore, 0);

            ProfileController.RaidLevel = PlayerPrefs.GetInt(tRaidLevel, 0);
            ProfileController.RaidProgress = PlayerPrefs.GetInt(tRaidProgress, 0);

            DecodeItemsForId(tEquipment, ProfileController.Singleton.equipList);
            DecodeItemsForId(tItems, ProfileController.Singleton.inventoryList);

            ProfileController.Singleton.shipId = PlayerPrefs.GetInt(tShipId, 0);
            DecodeShipsUnlock(PlayerPrefs.GetString(tShipUnlock, "NULL"));

            // Decode Video Ads Manager
            ProfileController.Singleton.countPlayForAds = PlayerPrefs.GetInt(tCountPlayForAds, 0);
            ProfileController.Singleton.currentIntervalTimer = PlayerPrefs.GetFloat(tCurrentIntervalTimer, 0f);
            // When no target time was saved, it defaults to one hour before now, formatted with
            // the local culture's DateTime.ToString.
            ProfileController.Singleton.targetOfferAdsTime = PlayerPrefs.GetString(tTargetOfferAdsTime, DateTime.Now.AddHours(-1d).ToString());
            // Using the current value as the default leaves isLoadDataAsInt unchanged when the key
            // is missing.
            ProfileController.isLoadDataAsInt = PlayerPrefs.GetInt("isLoadData", ProfileController.isLoadDataAsInt);

			return true;
        }
        else
        {
            ResetAllData();
			return false;
        }
    }

    /// <summary>
    /// Clears the in-memory profile and every PlayerPrefs key, including tGuestKey and the control
    /// keys that other code writes.
    /// </summary>
    public static void ResetAllData()
    {

        ProfileController.Reset();
        PlayerPrefs.DeleteAll();
    }

    /// <summary>
    /// Writes one "1" or "0" per ship, joined with '#'. For example, [true, false, true] gives
    /// "1#0#1". An empty array gives an empty string, which DecodeShipsUnlock treats as nothing to
    /// load.
    /// </summary>
    public static string EncodeShipsUnlock
    {
        get
        {
            string codedString = string.Empty;
            for (int i = 0; i < ProfileController.Singleton.shipUnlockStatus.Length; i++)
            {
                if (i > 0)
                {
                    codedString += MainDivider;
                }

                codedString += ProfileController.Singleton.shipUnlockStatus[i] ? "1" : "0";
            }
            return codedString;
        }
    }

    /// <summary>
    /// Joins the upgrade levels with '#'. For example, [2, 0, 5] gives "2#0#5".
    /// </summary>
    public static string EncodeShipsUpgrade
    {
        get
        {
            string codedString = string.Empty;
            for (int i = 0; i < ProfileController.Singleton.shipUpgradeLevel.Length; i++)
            {
                if (i > 0)
                {
                    codedString += MainDivider;
                }

                codedString += ProfileController.Singleton.shipUpgradeLevel[i].ToString();
            }
            return codedString;
        }
    }

    /// <summary>
    /// The flag array grows only when the stored string has more entries. When it is shorter,
    /// trailing flags keep their current values. For example, with five current flags and "1#1"
    /// stored, the first two become true and the last three stay as they were. Only 1 means
    /// unlocked; a token that is not an integer makes int.Parse throw.
    /// </summary>
    public static void DecodeShipsUnlock( string itemString )
    {
        if ( itemString == "NULL" || itemString == string.Empty )
            return;
        string[] splitArray;
        splitArray = itemString.Split(MainDivider);
        if (ProfileController.Singleton.shipUnlockStatus.Length < splitArray.Length)
        {
            ProfileController.Singleton.shipUnlockStatus = new bool[splitArray.Length];
            for ( int i =  0; i< splitArray.Length; i++ )
            {
                ProfileController.Singleton.shipUnlockStatus[i] = false;
            }
        }
        for (int i = 0; i < splitArray.Length; i++)
        {
            int decodedData = int.Parse(splitArray[i]);
            ProfileController.Singleton.shipUnlockStatus[i] = decodedData == 1 ? true : false;
        }
    }

    /// <summary>
    /// Reads straight from PlayerPrefs and writes into shipUpgradeLevel without resizing it. The
    /// stored entry count must not exceed that array's length.
    /// </summary>
    public static void DecodeShipsUpgrade()
    {
        string itemString = PlayerPrefs.GetString(DataController.tShipUpgrade, "NULL");

        if (itemString == "NULL" || itemString == string.Empty)
            return;

        string[] splitArray;
        splitArray = itemString.Split(MainDivider);
        for (int i = 0; i < splitArray.Length; i++)
        {
            int decodedData = int.Parse(splitArray[i]);
            ProfileController.Singleton.shipUpgradeLevel[i] = decodedData;
        }
    }

    /// <summary>
    /// Each non-null item becomes "N*seed*level*upgradeLevel*rarity*moduleId*isNew". For example,
    /// seed 123, level 4, upgrade 1, rarity 2, module 7 and new give "N*123*4*1*2*7*1". A '#' is
    /// added only once text exists, so there is no leading divider. An empty list returns "NULL",
    /// and a list of only nulls returns an empty string; DecodeItems skips both.
    /// </summary>
    public static string EncodeItems( List<ItemBasic> itemList )
    {
        string codedString = string.Empty;

        if ( itemList.Count == 0 )
        {
            return "NULL";
        }

        for ( int i=0; i< itemList.Count; i++ )
        {
            ItemBasic item = itemList[i];
            if ( item == null )
                continue;

            if ( codedString != string.Empty )
            {
                codedString += MainDivider;
            }

            // The "N" tag sits at index 0, and DecodeItems starts reading at index 1 and ignores
            // it.
            codedString += "N";
            codedString += SubDivider;
            codedString += item.seed;
            codedString += SubDivider;
            codedString += item.level;
            codedString += SubDivider;
            codedString += item.upgradeLevel;
            codedString += SubDivider;
            codedString += (int)item.rarity;
            codedString += SubDivider;
            codedString += item.moduleId;
            codedString += SubDivider;
            codedString += item.isNew ? 1 : 0;
        }
        return codedString;
    }

    /// <summary>
    /// Writes "1" or "0" per tutorial step, with '#' between steps and none after the last. For
    /// example, [true, false, true] gives "1#0#1", and an empty list gives an empty string.
    /// </summary>
    public static string EncodeTutorial()
    {
        string codedString = string.Empty;
        for (int i = 0; i < ProfileController.Singleton.tutorialStatus.Count; i++)
        {
            if (ProfileController.Singleton.tutorialStatus[i])
            {
                codedString += "1";
            }
            else
            {
                codedString += "0";
            }
            if (i != ProfileController.Singleton.tutorialStatus.Count - 1)
            {
                codedString += MainDivider;
            }
        }

        return codedString;
    }

    /// <summary>
    /// "NULL" keeps the current list, and any other input replaces it. Inputs with fewer than 40
    /// entries are padded with "#0" up to 40. For example, "1#1" gets 38 "#0" appended, giving 40
    /// steps with the first two done. Only the exact token "0" counts as not done. An empty input
    /// string splits into one "" token, which counts as done, and is then padded to 40.
    /// </summary>
    public static void DecodeTutorial(string decodeString)
    {
        if ( decodeString  == "NULL")
        {
            return;
        }
        else
        {
            ProfileController.Singleton.tutorialStatus = new List<bool>();
        }

        string[] tutorialArray = decodeString.Split(MainDivider);

        if ( tutorialArray.Length < 40 )
        {
            for (int i = 0; i < (40 - tutorialArray.Length); i++)
            {
                decodeString += "#0";
            }
            tutorialArray = decodeString.Split(MainDivider);
        }

        for (int i = 0; i < tutorialArray.Length; i++)
        {
            if (tutorialArray[i] == "0")
            {
                ProfileController.Singleton.tutorialStatus.Add(false);
            }
            else
            {
                ProfileController.Singleton.tutorialStatus.Add(true);
            }
        }
    }

    /// <summary>
    /// Recalculates the stats, then writes damage, life and armor rounded by "F0", separated by
    /// '*'. For example, 12.6, 100 and 3.4 give "13*100*3".
    /// </summary>
    public static string EncodeStats()
    {
        ProfileController.CalibrateStats();
        Stats stats = ProfileController.Singleton.finalStats;
        string codedString = string.Empty;

        codedString += stats.damage.ToString("F0");
        codedString += SubDivider;
        codedString += stats.life.ToString("F0");
        codedString += SubDivider;
        codedString += stats.armor.ToString("F0");


        return codedString;
    }

    /// <summary>
    /// Encodes only equipped items whose module is not null, as
    /// "moduleId*EffectiveLevel*FinalModulePower". doMainDivide puts '#' only between records. The
    /// power uses default formatting and keeps its fraction, unlike the two "F0" fields. No modules
    /// gives "NULL", which DecodeRivalModules skips.
    /// </summary>
    public static string EncodeModules()
    {
        string codedString = string.Empty;


        bool doMainDivide = false;

        foreach (ItemBasic item in ProfileController.Singleton.equipList)
        {
            if (item.module != null)
            {
                if (doMainDivide)
                {
                    codedString += MainDivider;
                }
                codedString += item.moduleId.ToString("F0");
                codedString += SubDivider;
                codedString += item.EffectiveLevel.ToString("F0");
                codedString += SubDivider;
                codedString += item.FinalModulePower;
                doMainDivide = true;
            }
        }

        if (codedString == string.Empty)
        {
            return "NULL";
        }
        return codedString;


    }


    /// <summary>
    /// Expects the three '*'-separated numbers in EncodeStats order: damage, life, armor. Fewer
    /// than three parts throws IndexOutOfRangeException.
    /// </summary>
    public static void DecodeRivalStats(string rivalString, RivalData rivalData)
    {
        string[] splitArray;
        splitArray = rivalString.Split(SubDivider);

        rivalData.stats.damage = float.Parse(splitArray[0]);
        rivalData.stats.life = float.Parse(splitArray[1]);
        rivalData.stats.armor = float.Parse(splitArray[2]);


    }

    /// <summary>
    /// "NULL" returns before Clear, so the rival's module list is left as it was. Otherwise the
    /// list is rebuilt from '#'-separated records, each holding id, level and power.
    /// </summary>
    public static void DecodeRivalModules(string rivalString, RivalData rivalData)
    {
        if (rivalString == "NULL")
        {
            return;
        }
        string[] splitModuleArray;
        splitModuleArray = rivalString.Split(MainDivider);
        rivalData.moduleDataList.Clear();
        for (int i = 0; i < splitModuleArray.Length; i++)
        {
            string[] splitArray;
            splitArray = splitModuleArray[i].Split(SubDivider);
            ModuleData data = new ModuleData();
            data.moduleId = int.Parse(splitArray[0]);
            data.moduleLevel = int.Parse(splitArray[1]);
            data.modulePower = float.Parse(splitArray[2]);
			rivalData.moduleDataList.Add(data);
        }
    }

    /// <summary>
    /// Looks up the item string by PlayerPrefs key, with "NULL" as the default so a missing key
    /// loads nothing.
    /// </summary>
    public static void DecodeItemsForId(string itemCode, List<ItemBasic> itemList)
    {
        string itemString = PlayerPrefs.GetString(itemCode, "NULL");
        DecodeItems(itemString, itemList);
    }

    /// <summary>
    /// The nothing-to-load check runs before Clear, so "NULL" or an empty string leaves the list
    /// untouched. Every record needs seven '*' fields, and index 0 is ignored. LoadItem takes level
    /// before seed, the reverse of the encoded order. For example, "N*123*4*1*2*7*1" becomes
    /// LoadItem(4, 123, 1, 2, 7, true).
    /// </summary>
    public static void DecodeItems(string itemString, List<ItemBasic> itemList)
    {
        if (itemString == "NULL" || itemString == string.Empty)
            return;

        itemList.Clear();

        string[] mainArray;
        mainArray = itemString.Split(MainDivider);
        for (int i = 0; i < mainArray.Length; i++)
        {
            string[] splitArray;
            splitArray = mainArray[i].Split(SubDivider);
            int seed = int.Parse(splitArray[1]);
            int level = int.Parse(splitArray[2]);
            int upgradeLevel = int.Parse(splitArray[3]);
            int rarity = int.Parse(splitArray[4]);
            int moduleId = int.Parse(splitArray[5]);
            bool isNew = int.Parse (splitArray [6]) == 1 ? true : false;
            ItemBasic item = ItemBasic.LoadItem( level, seed, upgradeLevel, rarity, moduleId, isNew );
            itemList.Add(item);
        }
    }



}
