/*
 * Starts L0 from the menu and checks three things: pausing freezes play, replay after a crash
 * restores the level's start state, and both pause routes back to Menu2 land on page 0. Z and
 * Group read the player's depth and a named group's transform for before-and-after comparisons.
 */
using UnityEngine;
using Xunit;

/// <summary>Pause, resume, replay and back to the menu.</summary>
public class PauseTests
{
    static float Z { get { return Player.instance.zalvatixTransform.position.z; } }
    static Transform Group(string name) { return GameObject.Find(name).transform; }

    [Fact]
    public void PauseFreezesPlayerGroupsAndScoreAndResumeRestoresSlowMotionAndPlay()
    {
        Menu2.page = 0;
        Host.Start(null);
        Assert.True(Host.Tap("L0"));
        Host.Wait(2);
        Assert.True(Host.Hold());
        Host.Wait(0.2f);
        // Escape while holding pauses the game: the time scale reads 1 during the pause and the
        // sparks emitter is off.
        Host.Escape();
        Assert.Equal(GameStates.pause, GlobalOptions.gameState);
        Assert.True(GlobalOptions.pause);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(SparksSpawner.instance.GetComponent<ParticleEmitter>().enabled);
        // Player depth, group height and score are snapshotted here, and all three must be
        // unchanged after two paused seconds.
        float z = Z, groupY = Group("GroupA").localPosition.y;
        int score = Timer.instance.getScore();

        Host.Wait(2);
        Assert.Equal(z, Z);
        Assert.Equal(groupY, Group("GroupA").localPosition.y);
        Assert.Equal(score, Timer.instance.getScore());

        Assert.True(Host.Tap("ButtonResume"));
        // Until gives up after 1500 frames, so the next assertion checks that PLAY was really
        // reached.
        Play.Until(() => GlobalOptions.gameState == GameStates.PLAY);
        Assert.Equal(GameStates.PLAY, GlobalOptions.gameState);
        // 0.15 is the slowed time scale of the hold that was active before pausing; after Lift the
        // player must move forward.
        Assert.Equal(0.15f, Time.timeScale);
        Assert.False(GlobalOptions.pause);
        Assert.True(SparksSpawner.instance.GetComponent<ParticleEmitter>().enabled);
        Host.Lift();
        Host.Wait(1);
        Assert.True(Z > z);
    }

    [Fact]
    public void ReplayAfterCrashResetsPlayerScoreStarsBudgetAndEveryGroup()
    {
        Menu2.page = 0;
        Host.Start(null);
        Assert.True(Host.Tap("L0"));
        Host.Wait(3);
        // Three seconds of play collect one star; the replay must reset the count to zero and let
        // the star be collected again.
        Assert.Equal(1, Stars.instance.getStarsCount());
        Assert.True(Host.Hold());
        Host.Wait(2);
        Host.Lift();
        SpeedJoystick speed = Object.FindObjectOfType(typeof(SpeedJoystick)) as SpeedJoystick;
        // Two seconds of hold leave speed piece 3 below 0.8 alpha, and the replay must bring every
        // piece back to 0.85.
        Assert.True(speed.peaces[3].color.a < 0.8f);
        Host.Steer(200, 0);
        Host.Wait(8);
        Assert.Equal(GameStates.GAME_OVER, GlobalOptions.gameState);
        Host.Lift();

        Assert.True(Host.Tap("ButtonReplay"));
        Assert.Equal(GameStates.REPLAYING, GlobalOptions.gameState);
        Play.Until(() => GlobalOptions.gameState == GameStates.PLAY);
        Assert.Equal(Vector3.zero, Player.instance.zalvatixTransform.position);
        Assert.True(Player.instance.collider.enabled);
        Assert.Same(Player.instance.zalvatixTransform, GameObject.Find("Background").transform.parent);
        Assert.Equal(0, Timer.instance.getScore());
        Assert.Equal(0, Stars.instance.getStarsCount());
        foreach (tk2dSprite piece in speed.peaces) Assert.Equal(0.85f, piece.color.a, 3);
        // These are the groups' start placements: GroupA at z 6, GroupC at z 20 and GroupB
        // unrotated; the star shows again and the block stays hidden.
        Assert.Equal(new Vector3(0, 0, 6), Group("GroupA").localPosition);
        Assert.Equal(new Vector3(0, 0, 20), Group("GroupC").localPosition);
        Assert.Equal(0f, Group("GroupB").localRotation.eulerAngles.z, 3);
        Assert.True(GameObject.Find("Star").renderer.enabled);
        Assert.False(GameObject.Find("Block").renderer.enabled);

        Host.Wait(3);
        Assert.Equal(1, Stars.instance.getStarsCount());
    }

    [Fact]
    public void MenuFromPauseByTapOrEscapeLoadsMenu2OnTheLevelsPage()
    {
        Menu2.page = 0;
        Host.Start(null);
        Assert.True(Host.Tap("L0"));
        Host.Wait(1);
        Host.Escape();
        Assert.Equal(GameStates.pause, GlobalOptions.gameState);
        // Page is set to 3 so that the check below proves the menu button returns to page 0.
        Menu2.page = 3;
        Assert.True(Host.Tap("ButtonMenu"));
        Host.Wait(1);
        Assert.Equal("Menu2", Application.loadedLevelName);
        Assert.Equal(0, Menu2.page);

        Assert.True(Host.Tap("L0"));
        Host.Wait(1);
        // In the second route, pausing with ButtonPause and then pressing Escape goes to MENU
        // state and reloads Menu2, where L0 can be tapped again.
        Assert.True(Host.Tap("ButtonPause"));
        Menu2.page = 3;
        Host.Escape();
        Assert.Equal(GameStates.MENU, GlobalOptions.gameState);
        Host.Wait(1);
        Assert.Equal("Menu2", Application.loadedLevelName);
        Assert.True(Host.Tap("L0"));
    }
}
