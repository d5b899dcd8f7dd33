/*
 * Drives the button behaviours with NGUI's OnPress and OnClick messages through the player loop,
 * then checks their flash, delay, cooldown, press mode, tap range, level requests and hangar panel
 * swaps.
 */
using UnityEngine;
using Xunit;

public class ButtonTests : UITest
{
	[Fact]
	public void ClickedButtonFlashesThenPlaysSendsAndLoads()
	{
		Receiver target = new GameObject("Target").AddComponent<Receiver>();
		ButtonFlashBehavior button = MakeButton(3);
		// With instant off, the click only flashes at first, and the sound, the message to the
		// target and the level request follow after a delay.
		button.instant = false;
		button.sound = ButtonFlashBehavior.SoundClip.PlayButton;
		button.targetObject = target.gameObject;
		button.methodName = "Hit";
		Frames(1);
		Click(button);
		Assert.Equal(button.flashColor, button.GetComponent<UISprite>().color);
		Assert.Equal(-1, Application.requestedLevel);
		RunFor(0.5f);
		Assert.Equal("PlayButton", KJCanary.lastSoundEffect);
		Assert.Equal(1, target.hits);
		Assert.Equal(3, Application.requestedLevel);
	}

	[Fact]
	public void RapidTapsFireOnceUntilTheCooldownEnds()
	{
		ButtonFlashBehavior button = MakeButton();
		button.methodName = "Hit";
		Receiver receiver = button.gameObject.AddComponent<Receiver>();
		Frames(1);
		Click(button);
		// A second tap in the same frame is ignored.
		Click(button);
		Assert.Equal(1, receiver.hits);
		// Within 0.3 seconds the cooldown has ended and the next tap fires again.
		RunFor(0.3f);
		Click(button);
		Assert.Equal(2, receiver.hits);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void ButtonActsOnPressOrOnClickByItsMode(bool onPress)
	{
		ButtonFlashBehavior button = MakeButton(4);
		button.onPress = onPress;
		Frames(1);
		button.gameObject.SendMessage("OnPress", true);
		Assert.Equal(onPress ? 4 : -1, Application.requestedLevel);
		// Resetting the request lets the release and click be checked on their own.
		Application.requestedLevel = -1;
		RunFor(0.3f);
		button.gameObject.SendMessage("OnPress", false);
		button.gameObject.SendMessage("OnClick");
		Assert.Equal(onPress ? -1 : 4, Application.requestedLevel);
	}

	[Theory]
	[InlineData(3f, 1f)]
	[InlineData(10f, 0.85f)]
	public void DragPastTapRangeCancelsTheReleaseBounce(float drag, float scale)
	{
		ButtonFlashBehavior button = MakeButton();
		button.hasTapRange = true;
		button.sizeReaction = true;
		Frames(1);
		button.gameObject.SendMessage("OnPress", true);
		RunFor(1f);
		// Input.mousePosition is zero after the press (PlayerLoop.Clear resets it), so the drag is
		// 3 or 10 units: within the tap range the scale returns to 1, past it the scale stays at
		// 0.85.
		Input.mousePosition = new Vector3(drag, 0, 0);
		button.gameObject.SendMessage("OnPress", false);
		RunFor(1f);
		Assert.Equal(scale, button.transform.localScale.x, 2);
	}

	[Fact]
	public void ButtonFunctionLoadsItsLevelOnClick()
	{
		ButtonFunction button = new GameObject("Play").AddComponent<ButtonFunction>();
		button.levelToLoad = 4;
		Frames(1);
		button.SendMessage("OnClick");
		Assert.Equal(4, Application.requestedLevel);
	}

	[Fact]
	public void PanelButtonSwapsTheHangarPanelAfterItsDelay()
	{
		HangarController hangar = new GameObject("Hangar").AddComponent<HangarController>();
		hangar.panels = new[] { new GameObject("Main"), new GameObject("Ships"), new GameObject("Items"), new GameObject("Shop") };
		PanelButtonBehavior button = new GameObject("ToItems").AddComponent<PanelButtonBehavior>();
		button.panelType = HangarController.PanelType.Items;
		Frames(1);
		Click(button);
		Assert.True(hangar.panels[0].activeSelf);
		RunFor(0.1f);
		// Only index 2, the Items panel, stays active, and the input lockout is released.
		Assert.Equal(new[] { false, false, true, false }, System.Array.ConvertAll(hangar.panels, p => p.activeSelf));
		Assert.False(InputController.IsLockedOut(button));
	}
}
