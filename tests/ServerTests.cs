/*
 * Saves the sample profile through SocialController and loads it back, checking the raid mark,
 * gold reward and session id. A profile kept on the server for a friend is decoded as a rival and
 * updates that friend's ship id, and an unknown id is refused. Other tests check which id
 * EncodedSmallData targets and what ally ship id EncodedBigData sends.
 */
using System.Collections.Generic;
using Xunit;

public class ServerTests : ProfileTest
{
	static SocialData Field(List<SocialData> data, string key)
	{
		// Returns the first entry with the key, or null when there is none.
		return data.Find(field => field.key == key);
	}

	[Fact]
	public void BigDataSavedToTheServerLoadsBackTheSameProfile()
	{
		SocialController.id = "p1";
		// A server gold reward of 1 should show up as hasGoldReward after the load.
		GameServer.goldReward = 1;
		MakeProfile();
		bool saved = false;
		SocialController.RequestSaveBigData(() => saved = true, null);
		ProfileController.Reset();
		SocialController.RequestLoadBigData();
		// The save callback has run by the time the load has finished.
		Assert.True(saved);
		AssertProfile();
		Assert.Equal(1765700000, ProfileController.MarkRaidTime);
		Assert.True(ProfileController.Singleton.hasGoldReward);
		Assert.NotNull(SocialController.sessionID);
	}

	[Fact]
	public void RivalWithAFacebookIdIsDecodedAndUpdatesTheFriendsShip()
	{
		KeepOnServer("f1");
		// The profile is stored under f1, then the caller switches to another id so that f1 is
		// read as a rival.
		SocialController.id = "me";
		FriendItem friend = new FriendItem { id = "f1" };
		SocialController.allAmazonFriendList.Add(friend);
		Assert.True(DataController.DecodeRivalData(GameServer.Request(DataController.EncodedSmallData("rival", "f1"))));
		RivalData rival = ProfileController.Rival;
		Assert.Equal("f1", rival.facebook_id);
		// Decoding the rival also copies its ship id, 2, onto the matching entry in the friend
		// list.
		Assert.Equal(new[] { 2, 3, 2 }, new[] { rival.shipId, rival.sector, friend.shipId });
		Assert.Equal(new float[] { 34, 340, 17 }, new[] { rival.stats.damage, rival.stats.life, rival.stats.armor });
		ModuleData module = Assert.Single(rival.moduleDataList);
		Assert.Equal(new float[] { 3, 4, 8 }, new float[] { module.moduleId, module.moduleLevel, module.modulePower });
		Assert.Equal(7, Assert.Single(rival.equipList).seed);
	}

	[Fact]
	public void RivalWithoutAFacebookIdIsRefusedAndTheSaveStillBuilds()
	{
		Assert.False(DataController.DecodeRivalData(GameServer.Request(DataController.EncodedSmallData("rival", "nobody"))));
		Assert.Null(ProfileController.Rival.facebook_id);
		// A failed rival decode still leaves the big save buildable, with a null tIdOfHelper.
		Assert.Null(Field(DataController.EncodedBigData("save"), "tIdOfHelper").stringValue);
	}

	[Fact]
	public void SmallDataTargetsAConfirmedFriendElseTheCallerUnlessOverridden()
	{
		string target = Field(DataController.EncodedSmallData("rival"), "tID").stringValue;
		// With no confirmed friends, the target is the caller's own id, which equals GuestKey and
		// is not empty.
		Assert.Equal(DataController.GuestKey, target);
		Assert.Equal(target, SocialController.id);
		Assert.NotEqual(string.Empty, target);
		Assert.Equal("f2", Field(DataController.EncodedSmallData("rival", "f2"), "tID").stringValue);
		SocialController.friendListConfirmed.Add(new FriendItem { id = "f1" });
		// A confirmed friend becomes the default target, but an explicit id still overrides it.
		Assert.Equal("f1", Field(DataController.EncodedSmallData("rival"), "tID").stringValue);
		Assert.Equal("f2", Field(DataController.EncodedSmallData("rival", "f2"), "tID").stringValue);
	}

	[Theory]
	[InlineData("f1", 4)]
	[InlineData("stranger", 0)]
	public void BigDataSendsTheAllyShipOfAFriendAndZeroForAStranger(string allyId, int shipId)
	{
		SocialController.allAmazonFriendList.Add(new FriendItem { id = "f1", shipId = 4 });
		List<SocialData> data = DataController.EncodedBigData("save", allyId);
		Assert.Equal(allyId, Field(data, "tID").stringValue);
		// The ally ship id comes from the matching friend entry, and an id missing from the list
		// gives 0.
		Assert.Equal(shipId, Field(data, "tAllyShipId").intValue);
	}
}
