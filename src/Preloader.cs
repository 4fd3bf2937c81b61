using UnityEngine;

/// <summary>
/// Loads scenes by name.
/// </summary>
public static class Preloader {

    public static void LoadLevel(string name) {
        Application.LoadLevel(name);
    }
}
