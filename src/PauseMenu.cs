/*
 * Runs the pause panel. Its FlyOut…Stop methods are end callbacks whose names are passed to
 * FadeOut, and they resume, replay or load the main menu.
 */
using UnityEngine;

public class PauseMenu : Menu {
	public GuiButton buttonMenu;
	public GuiButton buttonReplay;
	public GuiButton buttonResume;
	public GuiButton buttonVibrate;
	public GuiButton buttonVolume;
	
	void Start() {
		// Without vibration support, resume, replay, volume and menu are restacked 0.35 apart from
		// y −0.7 down to −1.75, keeping their x and z.
		if (GlobalOptions.deviceHasVibration() == false) {
            buttonResume.zalvatixTransform.localPosition = new Vector3(buttonResume.zalvatixTransform.localPosition.x , -0.7f, buttonResume.zalvatixTransform.localPosition.z);
            buttonReplay.zalvatixTransform.localPosition = new Vector3(buttonReplay.zalvatixTransform.localPosition.x , -1.05f, buttonReplay.zalvatixTransform.localPosition.z);
            buttonVolume.zalvatixTransform.localPosition = new Vector3(buttonVolume.zalvatixTransform.localPosition.x , -1.4f, buttonVolume.zalvatixTransform.localPosition.z);
            buttonMenu.zalvatixTransform.localPosition = new Vector3(buttonMenu.zalvatixTransform.localPosition.x , -1.75f, buttonMenu.zalvatixTransform.localPosition.z);

        }
	}

    public void FlyOutReplayStop() {
        Player.instance.Replay();
	}

    public void FlyOutResumeStop() {
        Player.instance.UnPause();
	}

	public void FlyOutMenuStop() {
		Preloader.LoadLevel("Menu2");
	}

	public override void FadeOut(string functionName) {
		// Flies up by half its rendered height over half a second and is destroyed after one
		// second.
		AnimationFactory.FlyOutXYZ(
			this, 
			new Vector3(zalvatixTransform.localPosition.x, (zalvatixTransform.localPosition.y + renderer.bounds.extents.y), zalvatixTransform.localPosition.z),
			0.5f,
			"FadeOut",
			functionName,
			true
		);
		Destroy(gameObject, 1f);
	}
}
