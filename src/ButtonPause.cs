/*
 * Pauses play from a button or the Escape key. It spawns the pause menu under the Gui root, places
 * it just above the top screen edge next to this button, flies it down, pauses the player and sets
 * the state to pause. Anything outside PLAY is ignored, so a second Escape does nothing.
 */
using UnityEngine;

public class ButtonPause : GuiButton
{
	public GameObject pauseMenuPrefab;

    public override void OnClick ()
    {
        if(GlobalOptions.gameState != GameStates.PLAY)
            return;

		GameObject pauseMenu = Instantiate(pauseMenuPrefab) as GameObject;
        PauseMenu pauseMenuScript = pauseMenu.GetComponent<PauseMenu>();
        pauseMenuScript.zalvatixTransform.parent = Gui.instance.zalvatixTransform;

		Camera camera = Cameras.GetGUICamera();
		
		// Only x matters here: this button's left edge minus half the menu's width, in screen
		// pixels, so the menu's right edge lines up with the button.
		Vector3 buttonPause = camera.WorldToScreenPoint(new Vector3(zalvatixTransform.position.x - renderer.bounds.extents.x - pauseMenuScript.renderer.bounds.extents.x, 0, 0));
        // Moves 7 pixels further left, at the top screen row.
        Vector3 position = camera.ScreenToWorldPoint(new Vector3(buttonPause.x - 7, Screen.height, 0));

        // z-ova souradnice je puvodni z-ova souradnice GUI kamery + 0.5
        pauseMenuScript.zalvatixTransform.position = new Vector3(position.x, position.y + pauseMenuScript.renderer.bounds.extents.y, camera.transform.position.z + 0.5f);
        // The end height depends on vibration support, matching the shorter button row when the
        // vibrate button is hidden.
        AnimationFactory.FlyInXYZ(pauseMenuScript,
                                  new Vector3(pauseMenuScript.zalvatixTransform.localPosition.x, 
                                              zalvatixTransform.localPosition.y + (GlobalOptions.deviceHasVibration() ? 0.35f : 0.7f), 
                                              pauseMenuScript.zalvatixTransform.localPosition.z),
                                  0.5f, "FlyIn", null, true);
        
        Player.instance.Pause();

        GlobalOptions.gameState = GameStates.pause;
    }
    
    public override void OnDown()
    {
        if(GlobalOptions.gameState != GameStates.PLAY)
            return;

        base.OnDown();
    }

    public override void Update()
    {
        base.Update();
        if (Input.GetKeyDown(KeyCode.Escape))
            this.OnClick();
    }
}
