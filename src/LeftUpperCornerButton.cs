/*
 * On start, places the object so its top-left corner sits 7 pixels from the left and top screen
 * edges of the GUI camera. It is set one world unit in front of that camera, using the renderer's
 * world half-size.
 */
using UnityEngine;

public class LeftUpperCornerButton : Zalvatix
{
    private int paddingX = 7;
    private int paddingY = 7;
	void Start()
	{
        Camera camera = Cameras.GetGUICamera();
        Vector3 cameraLeftUpperCorner = camera.ScreenToWorldPoint(new Vector3(paddingX, Screen.height - paddingY, 1.0f));
        zalvatixTransform.position = new Vector3(cameraLeftUpperCorner.x + renderer.bounds.extents.x, cameraLeftUpperCorner.y - renderer.bounds.extents.y, cameraLeftUpperCorner.z);

	}
}
