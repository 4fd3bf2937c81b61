/*
 * Anchors the level progress bar at the bottom-right corner, 4 pixels in. Start sets the line to
 * alpha 0.45 and the player marker to 0.85. It gives ProgressPlayer a vertical range from the
 * line's bottom to its top, narrowed by the marker's half-height at each end so the marker stays
 * within the line.
 */
using System;
using UnityEngine;

public class Progress : Zalvatix {
    public tk2dSprite line;
    public tk2dSprite player;

    private float spriteWeight;

    private int paddingX = 4;
    private int paddingY = 4;

    void Start() {
        Camera camera = Cameras.GetGUICamera();
        Vector3 screenPoint = camera.ScreenToWorldPoint(new Vector3(Screen.width - paddingX, paddingY, 1));
        zalvatixTransform.position = new Vector3(screenPoint.x - player.renderer.bounds.extents.x, screenPoint.y + line.renderer.bounds.extents.y, screenPoint.z);

        Color color = new Color(1f, 1f, 1f, 0.45f);
		line.color = color;
		color.a = 0.85f;
		player.color = color;
		
		ProgressPlayer progressPlayer = player.GetComponent<ProgressPlayer>();
		progressPlayer.moveFromTo = new Vector2(-line.renderer.bounds.extents.y + player.renderer.bounds.extents.y, + line.renderer.bounds.extents.y - player.renderer.bounds.extents.y);
    }
}
