/*
 * xUnit builds a new instance for each test, so the constructor resets the preferences file and
 * the static server and social state before every test. MakeProfile and AssertProfile are a
 * matched pair, so a value changed in one must change in the other. KeepOnServer builds the same
 * profile and sends it straight to GameServer.
 */
using System.IO;
using System.Linq;
using Xunit;

/// <summary>
/// Also deletes the preferences file, clears the game server's players and the friend lists; fills and checks a sample profile.
/// </summary>
public abstract class ProfileTest : GameTest
{
	protected ProfileTest()
	{
		File.Delete(PrefsFile);
		GameServer.players.Clear();
		GameServer.goldReward = 0;
		SocialController.allAmazonFriendList.Clear();
		SocialController.friendListConfirmed.Clear();
		SocialController.sessionID = null;
	}

	/// <summary>
	/// The server keeps the sample profile for id; the local profile is a new player's again.
	/// </summary>
	protected static void KeepOnServer(string id)
	{
		SocialController.id = id;
		MakeProfile();
		// The save goes straight to GameServer rather than through SocialController, so no
		// callbacks are involved.
		GameServer.Request(DataController.EncodedBigData("save"));
		// The reset must come after the request; otherwise an empty profile would be saved.
		ProfileController.Reset();
	}

	protected static void MakeProfile()
	{
		ProfileController p = ProfileController.Singleton;
		p.inventoryList.Add(ItemBasic.LoadItem(3, 12, 1, 2, 5, true));
		p.equipList.Add(ItemBasic.LoadItem(4, 7, 0, 1, 3, false));
		p.tutorialStatus[3] = true;
		p.shipUnlockStatus[2] = true;
		ProfileController.ShipId = 2;
		ProfileController.Gems = 120;
		ProfileController.Credits = 3400;
		ProfileController.GemDoubleAsInt = 1;
		ProfileController.Rank = 2.5f;
		ProfileController.ShipParts = 9;
		// AssertProfile does not check this value. ServerTests checks it after a server round
		// trip.
		ProfileController.MarkRaidTime = 1765700000;
		ProfileController.SetSector(3);
		ProfileController.SectorsUnlocked = 3;
		ProfileController.SubSector = 4;
	}

	protected static void AssertProfile()
	{
		ProfileController p = ProfileController.Singleton;
		// The encoded item code puts the second LoadItem argument first, then the first, then the
		// next three, with the bool as 1 or 0.
		Assert.Equal("N*12*3*1*2*5*1", DataController.EncodeItems(p.inventoryList));
		Assert.Equal("N*7*4*0*1*3*0", DataController.EncodeItems(p.equipList));
		// The tutorial list always holds 40 entries, and only index 3 is set.
		Assert.Equal(40, p.tutorialStatus.Count);
		Assert.Equal(new[] { 3 }, Enumerable.Range(0, 40).Where(i => p.tutorialStatus[i]));
		// There are six ship entries. Index 0 is unlocked even though only index 2 was set.
		Assert.Equal(new[] { true, false, true, false, false, false }, p.shipUnlockStatus);
		Assert.Equal(2, ProfileController.ShipId);
		Assert.Equal(new float[] { 120, 3400, 1, 2.5f, 9 }, new[] { ProfileController.Gems, ProfileController.Credits, ProfileController.GemDoubleAsInt, ProfileController.Rank, ProfileController.ShipParts });
		Assert.Equal(new[] { 3, 3, 4 }, new[] { ProfileController.SectorId, ProfileController.SectorsUnlocked, ProfileController.SubSector });
	}
}
