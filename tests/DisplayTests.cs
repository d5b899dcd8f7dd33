/*
 * Checks the stat bar's labels and fill, the 19 backdrop colour themes and how the scrolling
 * backdrop moves, follows the camera and wraps.
 */
using UnityEngine;
using Xunit;

public class DisplayTests : UITest
{
	[Fact]
	public void StatBarShowsNameTruncatedValueAndFractionOf1000()
	{
		StatBar stat = new GameObject("Stat").AddComponent<StatBar>();
		stat.nameLabel = new GameObject("Name").AddComponent<UILabel>();
		stat.numLabel = new GameObject("Num").AddComponent<UILabel>();
		stat.bar = new GameObject("Bar").AddComponent<KJBarGlow>();
		stat.Deploy("Armor", 250.9f);
		Assert.Equal("Armor", stat.nameLabel.text);
		Assert.Equal("250", stat.numLabel.text);
		// 250.9 shows as "250", and the bar holds 250.9 / 1000 = 0.2509.
		Assert.Equal(0.2509f, stat.bar.progress, 4);
	}

	[Fact]
	public void BackdropHas19ThemesInOrder()
	{
		Assert.Equal(19, BGGraphics.list.Count);
		Assert.Equal(new Color(0f, 1f, 0.17f, 1f), BGGraphics.list[0].skyColorTop);
		Assert.Equal(new Color(0.04f, 1f, 0.6f, 1f), BGGraphics.list[0].particleColorStart);
		Assert.Equal(new Color(1f, 0.35f, 0.6f, 1f), BGGraphics.list[18].skyColorTop);
		Assert.Equal(new Color(1f, 0.22f, 0.13f, 1f), BGGraphics.list[18].particleColorEnd);
	}

	[Fact]
	public void BackdropScrollsDownAndFollowsTheCameraAtHalfSpeed()
	{
		ScrollingBG bg = new GameObject("BG").AddComponent<ScrollingBG>();
		bg.transform.position = new Vector3(30, 0, 0);
		bg.scrollSpeed = 60;
		Camera.main.transform.position = new Vector3(40, 0, 0);
		Frames(31);
		Assert.Equal(-60f, bg.transform.position.y, 2);
		// x ends at 50, its own 30 plus half the camera's 40.
		Assert.Equal(50f, bg.transform.position.x, 2);
	}

	[Fact]
	public void BackdropWrapsUp1200TheFrameAfterPassingMinus600()
	{
		ScrollingBG bg = new GameObject("BG").AddComponent<ScrollingBG>();
		bg.transform.position = new Vector3(0, -599, 0);
		bg.scrollSpeed = 60;
		Frames(2);
		Assert.Equal(-601f, bg.transform.position.y, 2);
		Frames(1);
		// -601 is past -600, so this frame's 2-unit step and the 1200 wrap give -601 - 2 + 1200 =
		// 597.
		Assert.Equal(597f, bg.transform.position.y, 2);
	}
}
