/*
 * Anchors to the top-right screen corner, 7 pixels in, but shifts by cornerObject's half-size.
 * That sprite's corner, not this object's bounds, meets the point.
 */
using UnityEngine;

public class RightUpperCornerObject : Zalvatix {
    public tk2dSprite cornerObject;

    private int paddingX = 7;
    private int paddingY = 7;
    
	void Start() {
		Camera camera = Cameras.GetGUICamera();
        Vector3 screenPoint = camera.ScreenToWorldPoint(new Vector3(Screen.width - paddingX, Screen.height - paddingY, 1));
        zalvatixTransform.position = new Vector3(screenPoint.x - cornerObject.renderer.bounds.extents.x, screenPoint.y - cornerObject.renderer.bounds.extents.y, screenPoint.z);
    }
}
