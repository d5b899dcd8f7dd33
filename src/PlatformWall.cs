using UnityEngine;

/// <summary>
/// Pooled wall piece at the screen's edge. Pieces stack: each sits one height above the last and
/// all scroll down together.
/// </summary>
public class PlatformWall : KJBehavior
{
	private const float wallHeight = 180;
	// 40 per second moves a piece one height in 4.5 s, the gap between two new pairs.
	private const float speedY = -40;
	private Vector3 position;

	public void Deploy(int side, float height)
	{
		position = new Vector3(side * 300, height + wallHeight, 0);
		transform.position = position;
		AddTimer(Run);
	}

	private void Run()
	{
		position.y += speedY * DeltaTime;
		transform.position = position;
		if (position.y < -300 - wallHeight)
		{
			Deactivate();
		}
	}
}
