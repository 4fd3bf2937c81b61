/*
 * Drives level L0 through the test host to check what a crash leads to and that obstacles hit
 * nothing outside PLAY. Crash starts the host, runs an optional setup, taps L0, swipes hard
 * sideways and expects GAME_OVER after 8 s. Tests then read static state such as Engine.vibrations
 * and GlobalOptions.gameState and the objects that the game-over screen and the help overlay add
 * to the scene.
 */
using UnityEngine;
using Xunit;

/// <summary>Crash, game over and the help overlay.</summary>
public class CrashTests
{

    static void Crash(System.Action setup = null)
    {
        Host.Start(null);
        // The setup runs after Host.Start and before the level is entered, so a setting it changes
        // is in place when the crash happens.
        if (setup != null) setup();
        Assert.True(Host.Tap("L0"));
        Host.Steer(200, 0);
        Host.Wait(8);
        Assert.Equal(GameStates.GAME_OVER, GlobalOptions.gameState);
    }

    [Fact]
    public void SteeringIntoBlockEndsTheGameAndHelpShowsOnceForItsLiveTime()
    {
        Crash();
        Assert.Equal(1, Engine.vibrations);
        Assert.NotNull(Play.Find<GameOverMenu>());
        Assert.NotNull(Play.Find<GameOver>());
        Assert.True(Play.Find<GuiBackground>().renderer.enabled);
        Assert.False(Player.instance.collider.enabled);
        Assert.Null(Play.Find<Background>().transform.parent);
        Assert.Equal(1f, Time.timeScale);
        Host.Wait(1);
        Assert.True(Play.Find<ButtonHelp>().animation.isPlaying);

        Assert.True(Host.Tap("ButtonHelp"));
        Assert.Same(Gui.instance.transform, Play.Find<Helper>().transform.parent);
        Assert.True(Host.Tap("ButtonHelp"));
        // A second tap while the help is open must not add another Helper: exactly one stays.
        Assert.Single(Object.FindObjectsOfType(typeof(Helper)));
        // The help is still there after 2.5 s and gone after 3.1 s, so its live time lies between
        // the two.
        Host.Wait(2.5f);
        Assert.NotNull(Play.Find<Helper>());
        Host.Wait(0.6f);
        Assert.Null(Play.Find<Helper>());
    }

    [Fact]
    public void HelpOpensAgainAfterItExpiresAndLeavesWithTheGameOverState()
    {
        Crash();
        Assert.True(Host.Tap("ButtonHelp"));
        // 3.2 s is past the help's live time, so this tap must open a new one.
        Host.Wait(3.2f);
        Assert.True(Host.Tap("ButtonHelp"));
        Assert.NotNull(Play.Find<Helper>());
        Assert.True(Host.Tap("ButtonReplay"));
        Host.Wait(Host.FrameTime);
        Assert.Null(Play.Find<Helper>());
    }

    [Fact]
    public void NoVibrationWhenTheSettingIsOffOrTheDeviceHasNone()
    {
        // Both cases expect no vibration: the first turns the preference off, the second reports a
        // device without a motor.
        Crash(() => PlayerPrefs.SetInt(PlayerPrefsKeys.VIBRATE, 0));
        Assert.Equal(0, Engine.vibrations);
        Crash(() => SystemInfo.supportsVibration = false);
        Assert.Equal(0, Engine.vibrations);
        Assert.NotNull(Play.Find<GameOverMenu>());
    }

    [Fact]
    public void ObstaclesHitNothingOutsidePlay()
    {
        Host.Start(null);
        Assert.True(Host.Tap("L0"));
        Host.Steer(0, 1);
        Host.Wait(0.63f); // y 1.3: on the path of GroupB's swinging Arm
        Host.Lift();
        while (Player.instance.transform.position.z < 11.6f && GlobalOptions.gameState == GameStates.PLAY) Host.Wait(Host.FrameTime);
        Assert.Equal(GameStates.PLAY, GlobalOptions.gameState);
        GlobalOptions.gameState = GameStates.MENU; // the player stops at the Arm's z; the Arm swings on into it
        Collider arm = GameObject.Find("Arm").collider;
        bool met = false;
        // Over 360 frames the swinging Arm must overlap the player's bounds at least once, or the
        // checks below would prove nothing.
        for (int i = 0; i < 360; i++)
        {
            Host.Wait(Host.FrameTime);
            met |= arm.bounds.Intersects(Player.instance.collider.bounds);
        }
        Assert.True(met);
        // The overlap happened, yet the state stays MENU, nothing vibrated and the player's
        // collider is still on.
        Assert.Equal(GameStates.MENU, GlobalOptions.gameState);
        Assert.Equal(0, Engine.vibrations);
        Assert.True(Player.instance.collider.enabled);
    }
}
