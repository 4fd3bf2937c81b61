/*
 * Turns one swipe anywhere on screen into a joystick offset. The first touch that begins outside
 * every other joystick's zone is captured and its start point stored. Each move then sets position
 * to the current point minus that start. Update resets everything whenever no fingers are down, or
 * when the captured finger ends or is canceled.
 */
using UnityEngine;

public class SwypeJoystick : Joystick {
	Vector2 beganTouchPosition;
	
	#region implemented abstract members of Joystick
	public override void Restart ()
	{
			currentFingerId = -1;
			this.position = Vector2.zero;
			beganTouchPosition = Vector2.zero;
	}
	#endregion
	
	void InitTouchZone ()
	{
		touchZone = new Rect (0f, 0f, Screen.width, Screen.height);
	}
	
	void Start ()
	{
		InitTouchZone ();
		Restart ();
	}

	// Update is called once per frame
	void Update ()
	{
		int count = Input.touchCount;
		if (count == 0) {
			Restart ();
			return;
		}
		for (int i = 0; i < count; i++) {
			var touch = Input.GetTouch (i);
			if (touchZone.Contains (touch.position)) {
				bool isInAnotherJoy = false;//checks if the touch lies inside another joystick's zone
				foreach (Joystick joy in joysticks) {
					if (joy == this)
						continue;
					if (joy.touchZone.Contains (touch.position)) {
						isInAnotherJoy = true;
						break;
					}
				}
				if (isInAnotherJoy)
					continue;
				switch (touch.phase) {
				case TouchPhase.Began:
					// Only one finger is tracked, so a second Began touch is ignored until Restart
					// puts the id back to -1.
					if (currentFingerId == -1) {
						currentFingerId = touch.fingerId;
						beganTouchPosition = touch.position;
						//latch this finger on all other joysticks
						foreach (Joystick joy in joysticks) {
							if (joy == this)
								continue;
							joy.latchedFinger = touch.fingerId;
						}
					}
					break;
				
				case TouchPhase.Moved:
					if (currentFingerId == touch.fingerId) {
						// Example: a touch that began at (100,200) and is now at (160,170) gives a
						// position of (60,-30).
						position = touch.position - beganTouchPosition;
					}
					break;
				
				case TouchPhase.Ended:
				case TouchPhase.Canceled:
					if (currentFingerId == touch.fingerId) {
						Restart ();
					}
					break;
			
				}
			}
		}
	}
}
