using UnityEngine;

/// <summary>
/// Help overlay that lives for liveTime seconds, only while the game is over.
/// </summary>
public class Helper : Zalvatix {
    public float liveTime;
    private float destroyTime;
    
    void Start() {
       destroyTime = Time.time + liveTime;
    }
    
    void Update() {
        // Leaving the game-over state also destroys it at once.
        if (GlobalOptions.gameState != GameStates.GAME_OVER || Time.time > destroyTime) {
            Destroy(gameObject);
        }
    }
}
