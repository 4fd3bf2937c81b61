/*
 * Root of the in-game GUI and its static instance. Start spawns the configured prefabs under this
 * transform and remembers them so GameRestart can reset them. gameOver brings in the game-over
 * panel from the left and the banner from the right, then shows the translucent background.
 * levelFinished spawns the level-finished menu and fades it in.
 */
using UnityEngine;

public class Gui : Zalvatix, IReloadable
{
    private GameOverMenu gameOverMenuScript;
    private GameOver gameOverScript;

    private void Start()
    {
        // Sized to the prefab count, and filled in the same order.
        loadedObjects = new System.Collections.ArrayList(this.objectsToLoad.Length);
        Gui.instance = this;
        foreach (GameObject prefab in this.objectsToLoad)
        {
            GameObject go = Instantiate(prefab) as GameObject;
            go.transform.parent = this.zalvatixTransform;

            this.loadedObjects.Add(go);
        }
    }

    public void gameOver()
    {
        GameObject go = Instantiate(gameOverMenuPrefab) as GameObject;
        this.gameOverMenuScript = go.GetComponent<GameOverMenu>();

        Camera camera = Cameras.GetGUICamera();
        // The point 7 pixels above the bottom-left corner. The panel is then placed with its right
        // edge at the left screen edge, so it starts off screen.
        Vector3 position = camera.ScreenToWorldPoint(new Vector3(0, 7, 0));

        this.gameOverMenuScript.zalvatixTransform.parent = this.zalvatixTransform;
        // The extra 0.21 upward applies only when GlobalOptions.isFree() is true, and the panel
        // sits half a unit along z from the Gui root.
        this.gameOverMenuScript.zalvatixTransform.position = new Vector3(position.x - this.gameOverMenuScript.renderer.bounds.extents.x, 
                                    position.y + this.gameOverMenuScript.renderer.bounds.extents.y + (GlobalOptions.isFree() ? 0.21f : 0f), this.zalvatixTransform.position.z + 0.5f);

        // The panel moves right by its half-width, plus 0.18 with vibration or minus 0.18 without,
        // because the button row is shorter without the vibrate button. The finish name matches
        // GameOverMenu.GameOverFlyOutFinished.
        AnimationFactory.FlyInXYZ(this.gameOverMenuScript, new Vector3(this.gameOverMenuScript.zalvatixTransform.localPosition.x +
                                  this.gameOverMenuScript.renderer.bounds.extents.x + (GlobalOptions.deviceHasVibration() ? 0.18f : -0.18f), // stim 0.18 to upravuje pokud neni zobrazene tlacitko vibrace
                                                                    this.gameOverMenuScript.zalvatixTransform.localPosition.y, this.gameOverMenuScript.zalvatixTransform.localPosition.z), 1,
                                    "GameOverFlyOut", "GameOverFlyOutFinished", false);

        go = Instantiate(gameOverPrefab) as GameObject;
        this.gameOverScript = go.GetComponent<GameOver>();

        // The point 7 pixels below the top-right corner. The banner is placed just past the right
        // edge, with its top at that height.
        position = camera.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height - 7, 0));

        this.gameOverScript.zalvatixTransform.parent = this.zalvatixTransform;
        this.gameOverScript.zalvatixTransform.position = new Vector3(position.x + this.gameOverScript.renderer.bounds.extents.x,
                                    position.y - this.gameOverScript.renderer.bounds.extents.y, this.zalvatixTransform.position.z + 0.5f);

        // The banner slides left by its half-width less 0.18, the reverse of the move
        // GameOverMenu.FadeOut applies.
        AnimationFactory.FlyInXYZ(this.gameOverScript, new Vector3(this.gameOverScript.zalvatixTransform.localPosition.x - this.gameOverScript.renderer.bounds.extents.x + 0.18f,
                                                                    this.gameOverScript.zalvatixTransform.localPosition.y, this.gameOverScript.zalvatixTransform.localPosition.z), 1,
                                    "GameOverFlyOut", "None", false);

        this.gameOverMenuScript.animation.Play("GameOverFlyOut");
        this.gameOverScript.animation.Play("GameOverFlyOut");

        this.guiBackground.Activate(true);
    }

    public void levelFinished()
    {
        GameObject go = Instantiate(LevelFinishedMenuPrefab) as GameObject;
        LevelFinishedMenu script = go.GetComponent<LevelFinishedMenu>();

        script.zalvatixTransform.parent = this.zalvatixTransform;
        script.FadeIn();
    }
	
	private GuiBackground _guiBackground;
    /// <summary>
    /// Looked up once by type and cached. It is null if no GuiBackground exists.
    /// </summary>
    public GuiBackground guiBackground
    {
        get
        {
            if(_guiBackground == null)
                _guiBackground = FindObjectOfType(typeof(GuiBackground)) as GuiBackground;
            
            return _guiBackground;
        }
    }

    #region Public Variables

    public GameObject[] objectsToLoad;
    public GameObject gameOverMenuPrefab;
    public GameObject gameOverPrefab;
    public GameObject LevelFinishedMenuPrefab;
    #endregion

    #region Private Variables

    private System.Collections.ArrayList loadedObjects;
    public static Gui instance = null;
    #endregion

    public void showGuiBackground(bool show)
    {
        this.guiBackground.Activate(show);
    }

    #region Interface Implementation

    public void GameRestart()
    {
        // Only the first Zalvatix component of each loaded object is restarted.
        foreach (GameObject go in this.loadedObjects)
        {
            Zalvatix script = go.GetComponent<Zalvatix>();
            if (script != null && script is IReloadable)
                ((IReloadable)script).GameRestart();

        }
    }
    #endregion
}
