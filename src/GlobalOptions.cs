using UnityEngine;

/// <summary>
/// Shared game state and options.
/// </summary>
public static class GlobalOptions {
    public static GameStates gameState;
    public static bool pause;
    /// <summary>
    /// How far ahead of the player obstacle groups wake; also the background's distance.
    /// </summary>
    public const float far = 15;
    /// <summary>
    /// The z at which the level is complete, set by EnemyFactory.
    /// </summary>
    public static int zMax;
    public static int coroutineNumber;
    public static bool debug = false;

    /// <summary>
    /// True until the remove-ads purchase is recorded in PlayerPrefs.
    /// </summary>
    public static bool isFree() {
        return PlayerPrefs.GetInt(PlayerPrefsKeys.REMOVE_ADS, 0) == 0;
    }

    public static bool deviceHasVibration() {
        return SystemInfo.supportsVibration;
    }
}
