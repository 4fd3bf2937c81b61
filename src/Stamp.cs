/*
 * Keeps its particle emitters off until FallingEnd. That call plays the stamp sound, runs
 * LevelFinishedMenu's stamp animation and starts the particles.
 */
using UnityEngine;

public class Stamp : Zalvatix {
	
	public AudioClip stampSound;
	private ParticleEmitter[] particles;
	
	void Awake() {
		particles = GetComponentsInChildren<ParticleEmitter>();
		foreach (ParticleEmitter particle in particles) {
			particle.enabled = false;
			particle.emit = false;
		}
	}

    public void FallingEnd() {
        AudioFactory.PlaySound(this, stampSound, false);
        LevelFinishedMenu.instance.Stamp();
		foreach (ParticleEmitter particle in particles) {
			particle.enabled = true;
			particle.emit = true;
		}
    }
}
