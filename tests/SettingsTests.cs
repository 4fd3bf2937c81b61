/*
 * Checks the pause-menu sound and vibrate buttons, the layout when the device lacks vibration, and
 * quitting. Paused reaches the pause menu of L0 with vibration support set as asked, and
 * ResumeAndCrash resumes and steers into a crash within eight seconds.
 */
using UnityEngine;
using Xunit;

/// <summary>Sound and vibration settings, and exit.</summary>
public class SettingsTests
{
    static void Paused(bool vibration)
    {
        GlobalOptions.debug = false;
        Menu2.page = 0;
        Host.Start(null);
        SystemInfo.supportsVibration = vibration;
        Assert.True(Host.Tap("L0"));
        Host.Wait(1);
        Assert.True(Host.Tap("ButtonPause"));
        // The 0.6 s wait lets the pause menu open before its buttons are tapped.
        Host.Wait(0.6f);
    }


    static void ResumeAndCrash()
    {
        Assert.True(Host.Tap("ButtonResume"));
        Host.Wait(0.6f);
        Host.Steer(200, 0);
        Host.Wait(8);
        Assert.Equal(GameStates.GAME_OVER, GlobalOptions.gameState);
    }

    [Fact]
    public void VolumeOffPausesMusicSavesZeroAndANewMusicStartsPaused()
    {
        Paused(true);
        Assert.True(Host.Tap("ButonVolume"));
        Assert.False(Music.instance.audio.isPlaying);
        Assert.True(Play.Find<ButonVolume>().no.active);
        Assert.Equal(0, PlayerPrefs.GetInt(PlayerPrefsKeys.VOLUME));

        Assert.True(Host.Tap("ButtonMenu"));
        Host.Wait(0.6f);
        Assert.Equal("Menu2", Application.loadedLevelName);
        // A freshly loaded Menu2 must keep the music silent after volume was switched off.
        Assert.False(Music.instance.audio.isPlaying);
    }

    [Fact]
    public void VibrateOffSavesZeroAndACrashThenDoesNotVibrate()
    {
        Paused(true);
        Assert.True(Host.Tap("ButonVibrate"));
        Assert.True(Play.Find<ButonVibrate>().no.active);
        Assert.Equal(0, PlayerPrefs.GetInt(PlayerPrefsKeys.VIBRATE));
        ResumeAndCrash();
        // A count of 0 here shows the crash did not vibrate.
        Assert.Equal(0, Engine.vibrations);
    }

    [Fact]
    public void WithoutVibrationTheButtonIsOffRowsCloseUpAndACrashDoesNotVibrate()
    {
        Paused(false);
        // Without support the vibrate button cannot be tapped and the resume row closes up to y
        // -0.7; after the crash the exit button sits at x 1.75.
        Assert.False(Host.Tap("ButonVibrate"));
        Assert.Equal(-0.7f, Play.Find<ButtonResume>().transform.localPosition.y, 3);
        ResumeAndCrash();
        Host.Wait(1);
        Assert.False(Host.Tap("ButonVibrate"));
        Assert.Equal(1.75f, Play.Find<GameOverMenu>().buttonExit.transform.localPosition.x, 3);
        Assert.Equal(0, Engine.vibrations);
    }

    [Fact]
    public void ExitAndEscapeQuitButNotWhileBuying()
    {
        Host.Start(null);
        Assert.True(Host.Tap("ButtonBuy"));
        Host.Wait(0.6f);
        // While buying, neither ButtonExit nor Escape may quit; once the cart closes, Escape does.
        Assert.True(Host.Tap("ButtonExit"));
        Host.Escape();
        Assert.False(Engine.quitCalled);

        Assert.True(Host.Tap("ButtonClose"));
        Host.Wait(0.6f);
        Host.Escape();
        Assert.True(Engine.quitCalled);
        Host.Start(null);
        Assert.True(Host.Tap("ButtonExit"));
        Assert.True(Engine.quitCalled);
    }
}
