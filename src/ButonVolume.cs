/*
 * Toggles music from a GUI button. Each click accepted outside the intro flips the flag, shows the
 * no overlay when music is off, plays or pauses the shared Music instance and stores 1 or 0 in
 * PlayerPrefs, where a missing key counts as on.
 */
using UnityEngine;

public class ButonVolume : GuiButton
{
    public GameObject no;
    bool volume;

    void Start()
    {
        volume = PlayerPrefs.GetInt(PlayerPrefsKeys.VOLUME, 1) == 1;
        no.active = !volume;
    }

    public override void OnClick()
    {
        if(GlobalOptions.gameState == GameStates.intro)
            return;

        volume = !volume;
        no.active = !volume;

        if(volume)
            Music.instance.Play();
        else
            Music.instance.Pause();
        PlayerPrefs.SetInt(PlayerPrefsKeys.VOLUME, (volume ? 1 : 0));
    }

    public override void OnDown()
    {
        if(GlobalOptions.gameState == GameStates.intro)
            return;

        base.OnDown();
    }
}
