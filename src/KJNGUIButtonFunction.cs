using UnityEngine;

/// <summary>
/// Base of the NGUI buttons: takes NGUI's OnPress and OnClick unless InputController locks this
/// button out.
/// </summary>
public class KJNGUIButtonFunction : KJBehavior
{
	/// <summary>
	/// Settings for the subclasses; onPress makes a button act on press rather than on click.
	/// </summary>
	public bool onPress;
	public bool sceneDelay;
	public TutorialTapHere tapHere;
	protected bool isPressed;
	protected bool hasBeenPressed;

	protected UIWidget Widget
	{
		get { return GetComponent<UIWidget>(); }
	}

	/// <summary>
	/// Nothing to set up here; subclasses call it as base.Start().
	/// </summary>
	protected void Start()
	{
	}

	private void OnPress(bool isDown)
	{
		if (InputController.IsLockedOut(this))
			return;
		if (isDown)
			KJ_OnPress();
		else
			ReleaseHold();
	}

	/// <summary>
	/// A click also ends a tutorial prompt: its tap marker hides and input unlocks.
	/// </summary>
	private void OnClick()
	{
		if (InputController.IsLockedOut(this))
			return;
		KJ_OnClick();
		if (tapHere != null)
		{
			tapHere.gameObject.SetActive(false);
			tapHere = null;
		}
		InputController.UnlockControls();
	}

	protected virtual void StartHold()
	{
	}

	protected virtual void ReleaseHold()
	{
	}

	protected virtual void KJ_OnPress()
	{
		StartHold();
	}

	protected virtual void KJ_OnClick()
	{
		ExecuteMethod();
	}

	protected virtual void ExecuteMethod()
	{
	}
}
