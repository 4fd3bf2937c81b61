using UnityEngine;

/// <summary>
/// PlayerPrefs keys of the settings and of the remove-ads purchase record.
/// </summary>
public static class PlayerPrefsKeys {
    public const string VIBRATE = "vibrate";
    public const string VOLUME = "volume";
    public const string REMOVE_ADS = "remove_adds";
}
