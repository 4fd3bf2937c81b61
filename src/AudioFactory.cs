using UnityEngine;

/// <summary>
/// Plays sounds on the object's own AudioSource.
/// </summary>
public static class AudioFactory {

    /// <summary>
    /// The AudioSource is added when the object has none; a sound already playing on it is replaced.
    /// </summary>
    public static void PlaySound(Component component, AudioClip clip, bool loop) {
        AudioSource source = component.audio;
        if (source == null) source = component.gameObject.AddComponent<AudioSource>();
        source.clip = clip;
        source.loop = loop;
        source.Play();
    }
}
