using UnityEngine;

/// <summary>
/// Object that lives for liveTime seconds, only while replaying.
/// </summary>
public class Helper : Zalvatix {
    public float liveTime;
    private float destroyTime;
    
    void Start() {
       destroyTime = Time.time + liveTime;
    }
    
    void Update() {
        // Leaving the replay state also destroys it at once.
        if (GlobalOptions.gameState != GameStates.REPLAYING || Time.time > destroyTime) {
            Destroy(gameObject);
        }
    }
}
