/*
 * Places itself horizontally at start from the finger mesh half-width and the GUI camera bounds at
 * its depth, with x = cameraBounds.x − 2 × half-width.
 */
using UnityEngine;

public class RightFinger : Zalvatix { 
	
	public GameObject finger;
	
	void Start() {
		Mesh mesh = finger.GetComponent<MeshFilter>().mesh;
		Bounds bounds = mesh.bounds;

		Vector2 cameraBounds = Cameras.cameraBoundsInUnits(Cameras.GetGUICamera(), zalvatixTransform.localPosition.z);
		zalvatixTransform.localPosition = new Vector3(-bounds.extents.x * 2 + cameraBounds.x, zalvatixTransform.localPosition.y, zalvatixTransform.localPosition.z);
	}
}
