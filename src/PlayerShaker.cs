using UnityEngine;

/// <summary>
/// On a crash, vibrates the device and shakes the player for a moment, then ends the game.
/// </summary>
public class PlayerShaker : Zalvatix {

    public static PlayerShaker instance = null;

    public float shakeTime = 0.5f;
    public float amplitude = 0.05f;

    private bool shaking;
    private float timeLeft;
    private Vector3 playerPosition;

    void Awake() {
        instance = this;
    }

    /// <summary>
    /// Vibrates only when the device can and the vibration setting is on (the default).
    /// </summary>
    public void Shake() {
        if (GlobalOptions.deviceHasVibration() && PlayerPrefs.GetInt(PlayerPrefsKeys.VIBRATE, 1) == 1) {
            Handheld.Vibrate();
        }

        playerPosition = Player.instance.zalvatixTransform.localPosition;
        timeLeft = shakeTime;
        shaking = true;
    }

    /// <summary>
    /// Jitters the player in x and y around where it was hit; once the time is up it puts it back
    /// and calls GameOver, once per Shake.
    /// </summary>
    void Update() {
        if (!shaking)
            return;

        Transform player = Player.instance.zalvatixTransform;
        timeLeft -= Time.deltaTime;
        if (timeLeft > 0) {
            player.localPosition = playerPosition + new Vector3(Random.Range(-amplitude, amplitude), Random.Range(-amplitude, amplitude), 0);
            return;
        }

        player.localPosition = playerPosition;
        shaking = false;
        Player.instance.GameOver();
    }
}
