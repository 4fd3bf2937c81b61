/*
 * Toggles vibration from a GUI button and stores the choice in PlayerPrefs. The no overlay is
 * shown while vibration is off. On a device that reports no vibration, the button deactivates its
 * whole object at start and skips reading the setting.
 */
using UnityEngine;

public class ButonVibrate : GuiButton
{
    public GameObject no;
    bool vibrate;

    void Start()
    {
        // pokud zarizeni nepodporuje vibraci, button se vypne
        if(!GlobalOptions.deviceHasVibration())
        {
            this.gameObject.SetActiveRecursively(false);
            return;
        }

        // A missing key defaults to 1, so vibration starts on until the player turns it off.
        vibrate = PlayerPrefs.GetInt(PlayerPrefsKeys.VIBRATE, 1) == 1;
        no.active = !vibrate;
    }

    public override void OnClick()
    {
        if(GlobalOptions.gameState == GameStates.intro)
            return;
        
        vibrate = !vibrate;
        no.active = !vibrate;

        PlayerPrefs.SetInt(PlayerPrefsKeys.VIBRATE, (vibrate ? 1 : 0));
    }

    public override void OnDown()
    {
        // Skipping the base call during the intro leaves isDown false, so a touch release there
        // cannot fire OnClick either.
        if(GlobalOptions.gameState == GameStates.intro)
            return;

        base.OnDown();
    }
}
