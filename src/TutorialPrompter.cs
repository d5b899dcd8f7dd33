/*
 * Links a tutorial to a menu button. On Start it deploys the tutorial if it is automatic, still
 * pending and eligible, and no other prompt is showing. When the tutorial ends, PostExecute locks
 * all input except its button and shows a tap-here marker.
 */
using UnityEngine;

public class TutorialPrompter : MonoBehaviour
{
	public KJNGUIButtonFunction button;
	public UISprite glowSprite;
	public Color glowColor;
	public int tutorialId;
	public TutorialTapHere tapHere;
	public bool manualDeploy;
	public bool hideTapHere;
	public float yOffset = 20f;
	public float moveRange = 10f;
	public float delay = 0.5f;

	private void Start()
	{
		if (!this.manualDeploy && !MenuController.HasTutorialPrompt && !TutorialData.HasCompleted(this.tutorialId) && TutorialData.CheckTutorial(this.tutorialId))
		{
			if (this.delay == 0)
			{
				this.DeployTutorial();
			}
			else
			{
				// Input stays locked through the delay, and PostExecute later narrows the lock to
				// the button.
				InputController.LockControls();
				KJTime.Add(new KJTime.TimeDelegate(this.DeployTutorial), this.delay, 1);
			}
			// Set so that other prompters see a prompt is already showing.
			MenuController.HasTutorialPrompt = true;
		}
	}

	public void DeployTutorial()
	{
		TutorialData.Deploy(this.tutorialId, this);
	}

	public void PostExecute()
	{
		if (this.button != null)
		{
			InputController.LockControlsExceptFor(this.button);
			if (this.tapHere != null)
			{
				this.button.tapHere = this.tapHere;
			}
			if (this.tapHere != null)
			{
				this.tapHere.Deploy(this.button.gameObject, this.glowSprite, this.glowColor, this.yOffset, this.moveRange, this.hideTapHere);
			}
		}
	}
}
