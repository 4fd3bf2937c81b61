using UnityEngine;

/// <summary>
/// Helpers on level scenes, which are named L0, L1, ...
/// </summary>
public static class ZalvatixUtils {

    /// <summary>
    /// "L(n+1)" for the loaded "Ln" when that scene exists, else null.
    /// </summary>
    public static string getNextLevelName() {
        int n;
        if (!int.TryParse(Application.loadedLevelName.Substring(1), out n)) return null;

        string next = "L" + (n + 1);
        return Application.CanStreamedLevelBeLoaded(next) ? next : null;
    }
}
