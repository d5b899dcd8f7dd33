/*
 * Starts SplashController in a fresh scene and checks which level it asks for and what profile it
 * loads, for a new player, a player with a local save and a player signed in with a server copy.
 */
using Facebook.Unity;
using UnityEngine;
using Xunit;

public class BootTests : ProfileTest
{
	[Fact]
	public void NewPlayerIsSentToLevel12()
	{
		new GameObject("Splash").AddComponent<SplashController>();
		RunFor(0.1f);
		Assert.Equal(12, Application.requestedLevel);
	}

	[Fact]
	public void SavedPlayerLoadsTheSaveAndIsSentToLevel2()
	{
		MakeProfile();
		DataController.SaveAllData();
		ProfileController.Reset();
		new GameObject("Splash").AddComponent<SplashController>();
		RunFor(0.1f);
		Assert.Equal(2, Application.requestedLevel);
		AssertProfile();
	}

	[Fact]
	public void SignedInPlayerLoadsFromTheServerAndGoesToLevel2AfterTheLoginDelay()
	{
		KeepOnServer("fb7");
		SocialController.id = "0";
		AccessToken.CurrentAccessToken = new AccessToken("fb7");
		new GameObject("Splash").AddComponent<SplashController>();
		// Still unrequested at 4.8 seconds yet requested by 5.2, so the login delay ends between
		// the two.
		RunFor(4.8f);
		Assert.Equal(-1, Application.requestedLevel);
		Assert.True(SocialController.isLoggedIn);
		AssertProfile();
		RunFor(0.4f);
		Assert.Equal(2, Application.requestedLevel);
	}
}
