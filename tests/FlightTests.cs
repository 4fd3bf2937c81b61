/*
 * Checks flight in level L0 by reading the player's position, the time scale and HUD pieces as
 * frames pass. Enter starts the host and taps L0; FlyTo steps one frame at a time until the player
 * reaches a z; Budget turns the alpha of the slow-motion joystick's pieces back into seconds. The
 * tests cover speed-up and score, the star, the tablet that refills slow motion, the capped
 * budget, steering held inside the pipe, and obstacle groups that wake, move within limits and
 * sleep.
 */
using UnityEngine;
using Xunit;

/// <summary>Playing a level — flight, steering, obstacle groups, pickups, slow motion, HUD.</summary>
public class FlightTests
{
    static Vector3 P { get { return Player.instance.zalvatixTransform.position; } }
    static void Enter() { Host.Start(null); Assert.True(Host.Tap("L0")); }

    // Frame by frame until the player reaches z (or the game leaves PLAY, so that a fault cannot hang the test).
    static void FlyTo(float z, System.Action each = null)
    {
        while (P.z < z && GlobalOptions.gameState == GameStates.PLAY)
        {
            Host.Wait(Host.FrameTime);
            if (each != null) each();
        }
    }

    // Slow-motion seconds left, read from the pieces: 0.85 full, 0.2 empty, 0.75 s a piece.
    static float Budget()
    {
        float b = 0;
        // Example: a piece at alpha 0.525 counts (0.525 - 0.2) / 0.65 = 0.5, which is 0.375 s; a
        // full 3 s budget needs four full pieces.
        foreach (tk2dSprite p in Play.Find<SpeedJoystick>().peaces) b += (p.color.a - 0.2f) / 0.65f;
        return b * 0.75f;
    }

    [Fact]
    public void StraightFlightSpeedsUpTakesTheStarAndTheTabletRefillsSlowMotion()
    {
        Enter();
        Assert.Equal(GameStates.PLAY, GlobalOptions.gameState);
        Assert.Equal("1", Play.Find<LevelNumber>().GetComponent<tk2dTextMesh>().text);
        float t0 = Time.time;
        Host.Wait(1);
        Assert.InRange(P.z, 1.95f, 2.2f);
        Host.Wait(2);
        Assert.Null(Play.Find<LevelNumber>());
        Assert.Equal(1, Stars.instance.getStarsCount());
        // The score grows by 100 per second of play and is about 300 above that by this point.
        Assert.InRange(Timer.instance.getScore() - 100 * (Time.time - t0), 295f, 305f);
        ProgressPlayer m = Play.Find<ProgressPlayer>();
        // The progress marker's local y, as a fraction of the way from moveFromTo.x to
        // moveFromTo.y, must match z / 30 to two places.
        Assert.Equal(P.z / 30, (m.transform.localPosition.y - m.moveFromTo.x) / (m.moveFromTo.y - m.moveFromTo.x), 2);

        tk2dTextMesh timer = Timer.instance.GetComponent<tk2dTextMesh>();
        Assert.True(Host.Hold());
        string shown = timer.text;
        Host.Wait(10); // 10 s at 0.15 drain 1.5 of the 3 s budget
        // While slow motion is held, the timer text stays frozen and fades to alpha 0.2.
        Assert.Equal(shown, timer.text);
        Assert.Equal(0.2f, timer.color.a, 2);
        Assert.InRange(Budget(), 1.4f, 1.6f);
        Host.Lift();
        FlyTo(13); // through the tablet at z 12: +1
        Assert.Equal(GameStates.PLAY, GlobalOptions.gameState);
        Assert.InRange(Budget(), 2.4f, 2.6f);
        float z = P.z;
        Host.Wait(1);
        // The speed has grown from about 2 units per second at the start to about 3.
        Assert.InRange(P.z - z, 2.8f, 3.2f);
    }

    [Fact]
    public void HoldSlowsTimeUntilTheBudgetCappedAtThreeRunsOut()
    {
        Enter();
        Assert.True(Host.Hold());
        Host.Wait(2);
        Assert.Equal(0.15f, Time.timeScale, 3);
        Assert.NotNull(Play.Find<TimeScalePlane>());
        // 2 s at 0.15 drain 0.3 of the 3 s budget, leaving about 2.7.
        Assert.InRange(Budget(), 2.6f, 2.8f);
        Host.Lift();
        Host.Wait(9 * Host.FrameTime);
        Assert.Equal(1f, Time.timeScale);
        FlyTo(13); // the tablet's +1 on 2.7 is capped at 3
        Assert.Null(Play.Find<TimeScalePlane>());
        Assert.Equal(3f, Budget(), 2);
        Assert.True(Host.Hold());
        // At 19.5 s the budget is not yet spent: 19.5 × 0.15 = 2.925 of 3.
        Host.Wait(19.5f);
        Assert.Equal(0.15f, Time.timeScale, 3);
        Host.Wait(1.5f); // 3 s of budget last 20 s at 0.15
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(0f, Budget(), 2);
        Host.Lift();
        // With the budget at 0, a new hold no longer slows time.
        Assert.True(Host.Hold());
        Host.Wait(0.5f);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void SteeringFollowsTheSwipeAndKeepsThePlayerInsideThePipe()
    {
        Enter();
        Host.Steer(1, 0);
        Host.Wait(0.5f);
        Assert.InRange(P.x, 0.9f, 1.1f);
        Assert.Equal(0f, P.y, 3);
        foreach (float sx in new[] { -1f, 1f })
        {
            Host.Steer(200 * sx, -120 * sx);
            Host.Wait(0.2f);
            Assert.Equal(1.75f, // pipe radius 2 less the half size 0.25
                 Mathf.Sqrt(P.x * P.x + P.y * P.y), 2);
            Assert.Equal(sx > 0, P.x > 0);
            // The swipe (200, -120) has slope -0.6 and pushes the player out to the wall along it;
            // sx mirrors it to the other side.
            Assert.Equal(-0.6f, P.y / P.x, 1);
        }
    }

    [Fact]
    public void GroupsWakeWithinFarSleepEightBehindAndMoveWithinTheirBounds()
    {
        Enter();
        Transform b = GameObject.Find("GroupB").transform, c = GameObject.Find("GroupC").transform;
        Renderer arm = GameObject.Find("Arm").renderer, block = GameObject.Find("Block").renderer;
        FlyTo(4.8f);
        Assert.False(block.enabled);
        Assert.Equal(0f, c.localPosition.y);
        FlyTo(5.3f);
        Assert.True(block.enabled);
        float y = 0, deg = 0;
        // Keeps the largest y offset of GroupC and the largest swing of GroupB about z, with
        // eulerAngles above 180 turned negative, e.g. 300 becomes -60.
        FlyTo(19.8f, () =>
        {
            y = System.Math.Max(y, Mathf.Abs(c.localPosition.y));
            float d = b.localRotation.eulerAngles.z;
            deg = System.Math.Max(deg, Mathf.Abs(d > 180 ? d - 360 : d));
        });
        Assert.True(arm.enabled);
        Assert.InRange(y, 0.29f, 0.3001f);
        Assert.InRange(deg, 59f, 60.01f);
        // The Arm's renderer switches off between z 19.8 and 20.3.
        FlyTo(20.3f);
        Assert.False(arm.enabled);
    }
}
