using UnityEngine;

/// <summary>
/// Lookups on the GUI camera, the orthographic camera object named "GuiCamera" in the loaded scene.
/// </summary>
public static class Cameras {

    /// <summary>
    /// Looked up on every call, so a loaded scene never sees the camera of the one before.
    /// </summary>
    public static Camera GetGUICamera() {
        return GameObject.Find("GuiCamera").camera;
    }

    /// <summary>
    /// Screen pixels per world unit: the view is 2 * orthographicSize units high.
    /// </summary>
    public static float GuiCameraPixelPerUnit() {
        return Screen.height / (2 * GetGUICamera().orthographicSize);
    }

    /// <summary>
    /// Half width and half height of the camera's view in world units. The camera is orthographic,
    /// so z does not change them.
    /// </summary>
    public static Vector2 cameraBoundsInUnits(Camera camera, float z) {
        return new Vector2(camera.orthographicSize * Screen.width / Screen.height, camera.orthographicSize);
    }
}
