/*
 * Game-over button panel. Without vibration it respaces the remaining buttons. FadeOut flies the
 * panel and the GameOver banner off and destroys both. Its public methods are the callbacks named
 * by the buttons (FlyOutReplayStop, FlyOutMenuStop) and by Gui's fly-in (GameOverFlyOutFinished).
 */
using UnityEngine;

	public class GameOverMenu : Menu
	{
	public ButtonExit buttonExit;
	public ButtonHelp buttonHelp;
    public GuiButton buttonMenu;
    public GuiButton buttonReplay;
    public GuiButton buttonVibrate;
    public GuiButton buttonVolume;

    private void Start()
    {
        
        // ButonVibrate deactivates itself on such devices, so the other five buttons close the gap
        // in 0.35 steps from 0.35 to 1.75.
        if (!GlobalOptions.deviceHasVibration())
        {
            buttonReplay.zalvatixTransform.localPosition = new Vector3(0.35f, buttonReplay.zalvatixTransform.localPosition.y, buttonReplay.zalvatixTransform.localPosition.z);
            buttonVolume.zalvatixTransform.localPosition = new Vector3(0.7f, buttonVolume.zalvatixTransform.localPosition.y, buttonVolume.zalvatixTransform.localPosition.z);
            buttonHelp.zalvatixTransform.localPosition = new Vector3(1.05f, buttonHelp.zalvatixTransform.localPosition.y, buttonHelp.zalvatixTransform.localPosition.z);
            buttonMenu.zalvatixTransform.localPosition = new Vector3(1.4f, buttonMenu.zalvatixTransform.localPosition.y, buttonMenu.zalvatixTransform.localPosition.z);
            buttonExit.zalvatixTransform.localPosition = new Vector3(1.75f, buttonExit.zalvatixTransform.localPosition.y, buttonExit.zalvatixTransform.localPosition.z);
        }
    }

    public override void FadeOut(string functionName)
    {
        Mesh mesh = gameObject.GetComponent<MeshFilter>().mesh;
        Bounds bounds = mesh.bounds;

        // Uses the mesh's own half-width, so the panel slides left by that amount less 0.18 over
        // 0.5 seconds, and functionName is passed on.
        AnimationFactory.FlyOutXYZ(this, 
                                    new Vector3(this.zalvatixTransform.localPosition.x - bounds.extents.x + 0.18f, this.zalvatixTransform.localPosition.y, this.zalvatixTransform.localPosition.z),
                                    0.5f, "FadeOut", functionName, true);

        // Expects a GameOver banner in the scene, as created by Gui.gameOver.
        GameOver gameOver = FindObjectOfType(typeof(GameOver)) as GameOver;

        Mesh mesh2 = gameOver.gameObject.GetComponent<MeshFilter>().mesh;
        Bounds bounds2 = mesh2.bounds;
        // The banner moves the opposite way by its own half-width, less 0.18.
        AnimationFactory.FlyOutXYZ(gameOver,
                                   new Vector3(gameOver.zalvatixTransform.localPosition.x + bounds2.extents.x - 0.18f, gameOver.zalvatixTransform.localPosition.y, gameOver.zalvatixTransform.localPosition.z),
                                   0.5f, "FadeOut", null, true);

        // The 1-second delay outlasts the 0.5-second fly-out given above.
        Destroy(this.gameObject, 1f);
        Destroy(gameOver.gameObject, 1f);
    }

    public void FlyOutReplayStop()
    {
        // Matches the name ButtonReplay passes to FadeOut.
        Player.instance.Replay();
    }
    public void GameOverFlyOutFinished()
    {
        buttonHelp.PlayAnimationAttention();
    }
	public void FlyOutMenuStop()
	{
		// Matches the name ButtonMenu passes to FadeOut, which loads the Menu2 scene.
		Preloader.LoadLevel("Menu2");
	}
	
	}
