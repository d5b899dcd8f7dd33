/*
 * Scrolls a background layer downward at scrollSpeed while following the camera's x at half rate,
 * and wraps it up 1200 units once it passes y = -600.
 */
using UnityEngine;

public class ScrollingBG : KJBehavior {
	
	public float scrollSpeed = 35;
	
	Vector3 newPosition;
	Transform cameraTransform;
	float savedX;
	
	private void Start() {
		cameraTransform = Camera.main.transform;
		newPosition = transform.position;
		savedX = newPosition.x;
		
		AddTimer(Run);
	}
	
	private void Run() {
		newPosition.y -= scrollSpeed*DeltaTime;
		newPosition.x = cameraTransform.position.x * 0.5f + savedX;
		
		transform.position = newPosition;
		
		if (transform.position.y < -600) {
			// Only newPosition changes here, so the jump appears on the next frame.
			newPosition.y += 1200;
		}
	}
}
