/*
 * Abstract base for touch controls, where currentFingerId is -1 while no finger is held. Awake in
 * every instance refills the shared static joysticks list with all joysticks in the scene.
 */
using UnityEngine;

public abstract class Joystick : Zalvatix {
    public static Joystick[] joysticks;
    public Rect touchZone;
    public Vector2 position /* [-1, 1] in x,y */;

	
	public int currentFingerId = -1;
	
	/// <summary>
	/// Write-only: assigning a finger id makes this joystick Restart if it holds that finger, so
	/// another joystick can claim it.
	/// </summary>
	public int latchedFinger {
		set {
			if (currentFingerId == value) {
				Restart();
			}
		}
	}

	public bool isFingerDown {
		get {
			return currentFingerId != -1;
		}
	}

    private void Awake() {
        joysticks = FindObjectsOfType(typeof(Joystick)) as Joystick[];
    }
    
    public abstract void Restart();
}
