/*
 * Moves itself to the top-right screen corner, 7 pixels in, shifted by its own half-size so its
 * corner meets that point.
 */
using UnityEngine;

public class RightUpperCornerButton : Zalvatix {

    private int paddingX = 7;
    private int paddingY = 7;
    
	void Start() {
		Camera camera = Cameras.GetGUICamera();
        Vector3 screenPoint = camera.ScreenToWorldPoint(new Vector3(Screen.width - paddingX, Screen.height - paddingY, 1));
        zalvatixTransform.position = new Vector3(screenPoint.x - renderer.bounds.extents.x, screenPoint.y - renderer.bounds.extents.y, screenPoint.z);
	}
}
