using UnityEngine;

/// <summary>
/// Shared animation timings.
/// </summary>
public static class AnimationValues {
    /// <summary>
    /// Seconds of one bounce.
    /// </summary>
    public const float BOUNCE = 0.3f;
}
