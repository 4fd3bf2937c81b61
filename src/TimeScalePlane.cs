/*
 * Animates a plane's local scale between a minimum sized to the screen and 1.3 times that minimum,
 * moving a tenth of the range on each call. Resize must run first: it measures the mesh against
 * the screen size in world units and starts the plane at the maximum. Callers then repeat ScaleIn,
 * which plays a sound once and activates the object, or ScaleOut, which stops the audio and
 * finally hides the object, until the call returns true.
 */
using UnityEngine;


public class TimeScalePlane : Zalvatix {
	float scaleX = 0.0f;
	float scaleY = 0.0f;
	float scaleXMax;
	float scaleYMax;
	float scaleXMin;
	float scaleYMin;
	float scaleChangeIntervalX;
	float scaleChangeIntervalY;
	
	public AudioClip timeScaleSound;

	bool scaleIn = false;
	
	public void Start() {
	}

	public void Resize () {
		Mesh mesh = GetComponent<MeshFilter> ().mesh;
		var bounds = mesh.bounds;
		float pixelPerUnit = Cameras.GuiCameraPixelPerUnit();
		float scaleCalcX = Screen.width / pixelPerUnit / 2.0f;
		float scaleCalcY = Screen.height / pixelPerUnit / 2.0f;
		// Example: a half-screen of 5.12 units, with extents.x 0.5 and localScale.x 1, gives a
		// scaleXMin of 10.24.
		scaleXMin = scaleCalcX / (bounds.extents.x / this.zalvatixTransform.localScale.x);
		scaleYMin = scaleCalcY / (bounds.extents.y / this.zalvatixTransform.localScale.y);

		scaleXMax = scaleXMin * 1.3f;
		scaleYMax = scaleYMin * 1.3f;

		scaleChangeIntervalX = (scaleXMax - scaleXMin) / 10.0f;
		scaleChangeIntervalY = (scaleYMax - scaleYMin) / 10.0f;

		scaleX = scaleXMax;

		scaleY = scaleYMax;
		this.zalvatixTransform.localScale = new Vector3 (scaleX, scaleY, this.zalvatixTransform.localScale.z);
	}
	
	public bool ScaleIn() {
		if (!scaleIn) {
			AudioFactory.PlaySound(this, timeScaleSound, true);
			scaleIn = true;
		}

		this.gameObject.active = true;
		bool done = false;

		scaleX = scaleX - scaleChangeIntervalX;
		scaleY = scaleY - scaleChangeIntervalY;
		// Only the x axis decides completion, and y snaps to its own bound along with x.
		if ((scaleX <= scaleXMin)) {
			scaleX = scaleXMin;
			scaleY = scaleYMin;

			done = true;
		}
		this.zalvatixTransform.localScale = new Vector3(scaleX, scaleY, this.zalvatixTransform.localScale.z);

		return done;
	}
	
	public bool ScaleOut() {
		if (scaleIn) {
			if (audio) audio.Stop();
			scaleIn = false;
		}

		bool done = false;

		scaleX = scaleX + scaleChangeIntervalX;
		scaleY = scaleY + scaleChangeIntervalY;
		if ((scaleX >= scaleXMax)) {
			scaleX = scaleXMax;
			scaleY = scaleYMax;
				
			// On reaching the maximum, the object is hidden and the final scale is not written to
			// the transform.
			this.gameObject.active = false;
			done = true;
		} else {
			this.zalvatixTransform.localScale = new Vector3 (scaleX, scaleY, this.zalvatixTransform.localScale.z);
		}

		return done;
	}
}
