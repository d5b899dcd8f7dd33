/*
 * Round-trips the sample profile through the preferences file. It also checks that a different
 * tVersion mark wipes the saved keys and makes LoadAllData fail. The remaining tests cover the
 * decoders for tutorials, items and ship unlocks on short, long, NULL and sparse input.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class SaveTests : ProfileTest
{
	[Fact]
	public void SavedProfileLoadsBackFromTheFile()
	{
		MakeProfile();
		DataController.SaveAllData();
		ProfileController.Reset();
		// Points PlayerPrefs at the file that was just written, so the load reads it back from
		// disk.
		PlayerPrefs.filePath = PrefsFile;
		Assert.True(DataController.LoadAllData());
		AssertProfile();
	}

	[Fact]
	public void AnotherVersionMarkWipesTheSave()
	{
		MakeProfile();
		DataController.SaveAllData();
		// Overwrites the stored version mark after saving, so the load sees a mismatch.
		PlayerPrefs.SetFloat("tVersion", 0.364f);
		PlayerPrefs.Save();
		PlayerPrefs.filePath = PrefsFile;
		Assert.False(DataController.LoadAllData());
		// After the failed load, both keys are gone and the in-memory profile is empty.
		Assert.Equal("NULL", PlayerPrefs.GetString("tItems", "NULL"));
		Assert.Equal(-1, PlayerPrefs.GetInt("tGem", -1));
		Assert.Empty(ProfileController.Singleton.inventoryList);
		Assert.Equal(0, ProfileController.Gems);
	}

	[Theory]
	[InlineData(2, 40)]
	[InlineData(45, 45)]
	public void DecodeTutorialPadsShortListsTo40AndKeepsLongerOnes(int length, int count)
	{
		// Builds length entries: 2 gives "1#0", which is padded to 40 entries, while 45 entries
		// are kept at 45.
		DataController.DecodeTutorial("1" + string.Concat(Enumerable.Repeat("#0", length - 1)));
		List<bool> status = ProfileController.Singleton.tutorialStatus;
		Assert.Equal(count, status.Count);
		Assert.True(status[0]);
		Assert.Single(status, done => done);
	}

	[Fact]
	public void DecodeItemsKeepsTheListOnNull()
	{
		List<ItemBasic> items = new List<ItemBasic> { ItemBasic.LoadItem(1, 2, 0, 0, 0, false) };
		// A "NULL" code leaves the list untouched, but a real code replaces its contents.
		DataController.DecodeItems("NULL", items);
		Assert.Equal(2, Assert.Single(items).seed);
		DataController.DecodeItems("N*5*2*0*1*0*0", items);
		Assert.Equal(5, Assert.Single(items).seed);
	}

	[Fact]
	public void EmptyItemSlotsAreLeftOutOfTheCode()
	{
		List<ItemBasic> items = new List<ItemBasic> { null, ItemBasic.LoadItem(1, 2, 0, 0, 0, false), null, ItemBasic.LoadItem(1, 3, 0, 0, 0, false) };
		// Null slots are dropped when encoding, so the round trip yields only seeds 2 and 3.
		DataController.DecodeItems(DataController.EncodeItems(items), items);
		Assert.Equal(new[] { 2, 3 }, items.ConvertAll(item => item.seed));
	}

	[Theory]
	[InlineData("0#1", "0#1#1#0#0#0")]
	[InlineData("1#0#0#0#0#0#0#1", "1#0#0#0#0#0#0#1")]
	public void DecodeShipsUnlockResizesOnlyWhenLonger(string code, string result)
	{
		// The three-entry code "0#1" overwrites only the first two flags, so index 2 stays true.
		// The eight-entry code replaces the whole list, so index 2 becomes false.
		ProfileController.Singleton.shipUnlockStatus[2] = true;
		DataController.DecodeShipsUnlock(code);
		Assert.Equal(result, DataController.EncodeShipsUnlock);
	}
}
