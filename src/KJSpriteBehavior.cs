using UnityEngine;

/// <summary>
/// KJBehavior drawn by a tk2dSprite on the same object.
/// </summary>
public class KJSpriteBehavior : KJBehavior
{
	private tk2dSprite _sprite;
	private float rotation;

	protected tk2dSprite sprite
	{
		get
		{
			if (_sprite == null)
				_sprite = GetComponent<tk2dSprite>();
			return _sprite;
		}
	}

	protected float FlatScale
	{
		get { return transform.localScale.x; }
		set { transform.localScale = Vector3.one * value; }
	}

	/// <summary>
	/// The z angle in radians, negated for Unity's clockwise-positive z angle as Collectable does.
	/// </summary>
	protected float RotationByRadians
	{
		get { return rotation; }
		set
		{
			rotation = value;
			transform.localEulerAngles = new Vector3(0f, 0f, -57.29578f * value);
		}
	}
}
