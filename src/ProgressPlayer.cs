/*
 * Moves the marker along y in proportion to the player's z over GlobalOptions.zMax; with a range
 * of (−1, 1), z at half of zMax gives 0.
 */
using UnityEngine;

public class ProgressPlayer : Zalvatix {
	
	public Vector2 moveFromTo;
	
    void Update () {
    	float position = Player.instance.zalvatixTransform.position.z / GlobalOptions.zMax * Mathf.Abs(moveFromTo.y - moveFromTo.x) + moveFromTo.x;
		zalvatixTransform.localPosition = new Vector3(zalvatixTransform.localPosition.x, position, zalvatixTransform.localPosition.z);
    }
}
