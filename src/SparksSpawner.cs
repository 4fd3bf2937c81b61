using UnityEngine;

/// <summary>
/// The sparks around the player; switched off while the game is paused.
/// </summary>
public class SparksSpawner : Zalvatix {

    public static SparksSpawner instance = null;

    void Awake() {
        instance = this;
    }

    public void Enable(bool enable) {
        foreach (ParticleEmitter particle in GetComponentsInChildren<ParticleEmitter>()) {
            particle.enabled = enable;
            particle.emit = enable;
        }
    }
}
