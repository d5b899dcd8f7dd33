// Stand-in for the 2D Toolkit plug-in: sprites and animators keep what they are told and draw nothing.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public string spriteName;

	public Vector3 scale { get; set; } = Vector3.one;
	public Color color { get; set; } = new Color(1, 1, 1, 1);

	public void SetSprite(string spriteName)
	{
		this.spriteName = spriteName;
	}
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	public string clipName;

	public void Play(string clipName)
	{
		this.clipName = clipName;
	}

	public void Stop()
	{
	}
}
