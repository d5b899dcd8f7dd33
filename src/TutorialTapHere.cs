using UnityEngine;

/// <summary>
/// "Tap here" marker: sits above the tutorial's button and bobs up and down.
/// </summary>
public class TutorialTapHere : MonoBehaviour
{
	private const float BobSpeed = 6f;
	private Vector3 basePosition;
	private float moveRange;
	private float bobTime;

	public void Deploy(GameObject target, UISprite glowSprite, Color glowColor, float yOffset, float moveRange, bool hideTapHere)
	{
		if (glowSprite != null)
		{
			glowSprite.color = glowColor;
		}
		this.basePosition = target.transform.position + Vector3.up * yOffset;
		this.moveRange = moveRange;
		this.bobTime = 0;
		this.transform.position = this.basePosition;
		this.gameObject.SetActive(!hideTapHere);
	}

	private void Update()
	{
		// Bobs between the base position and moveRange above it.
		this.bobTime += Time.deltaTime;
		this.transform.position = this.basePosition + Vector3.up * ((Mathf.Sin(this.bobTime * BobSpeed) + 1f) * 0.5f * this.moveRange);
	}
}
