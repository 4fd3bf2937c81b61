using UnityEngine;

/// <summary>
/// Background music on this object's AudioSource; it starts unless the volume setting is off.
/// </summary>
public class Music : Zalvatix {

    public static Music instance = null;

    void Awake() {
        instance = this;
    }

    void Start() {
        if (PlayerPrefs.GetInt(PlayerPrefsKeys.VOLUME, 1) != 0) Play();
    }

    public void Play() {
        audio.Play();
    }

    /// <summary>
    /// Paused rather than stopped, so Play resumes where it was.
    /// </summary>
    public void Pause() {
        audio.Pause();
    }
}
