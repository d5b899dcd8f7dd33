using UnityEngine;
using Xunit;

public class BootTests : GameTest
{
	[Fact]
	public void NewPlayerIsSentToLevel12()
	{
		new GameObject("Splash").AddComponent<SplashController>();
		RunFor(0.1f);
		Assert.Equal(12, Application.requestedLevel);
	}
}
