/*
 * Places itself horizontally at start from its mesh half-width and the GUI camera bounds at its
 * depth, with x = 1.25 × half-width − cameraBounds.x and y and z kept.
 */
using UnityEngine;

public class LeftFinger : Zalvatix {  
	void Start() {
		Mesh mesh = GetComponent<MeshFilter>().mesh;
		Bounds bounds = mesh.bounds;

		Vector2 cameraBounds = Cameras.cameraBoundsInUnits(Cameras.GetGUICamera(), zalvatixTransform.localPosition.z);
		zalvatixTransform.localPosition = new Vector3(bounds.extents.x * 1.25f - cameraBounds.x, zalvatixTransform.localPosition.y, zalvatixTransform.localPosition.z);
	}
}
