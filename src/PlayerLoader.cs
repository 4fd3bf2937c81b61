using UnityEngine;

/// <summary>
/// Begins the level on Start and again on Restart, which resets the level's reloadable objects.
/// </summary>
public class PlayerLoader : Zalvatix {

    public static PlayerLoader instance = null;

    void Start() {
        instance = this;
        GlobalOptions.gameState = GameStates.PLAY;
    }

    public void Restart() {
        Gui.instance.GameRestart();
        EnemyFactory enemyFactory = FindObjectOfType(typeof(EnemyFactory)) as EnemyFactory;
        enemyFactory.GameRestart();

        GlobalOptions.gameState = GameStates.PLAY;
    }
}
