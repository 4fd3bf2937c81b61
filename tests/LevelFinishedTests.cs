/*
 * Plays level L0 to its end and checks the finish panel, the saved record, the high-score badge
 * and its stamp, and the next-level button. Finish waits for LEVEL_COMPLETE and for the panel's
 * score text to reach the run's score. Seed writes a record straight into PlayerPrefs, so that a
 * finish can be made to beat it or not. Badge and Particles look up the badge and the stamp's
 * first particle emitter.
 */
using UnityEngine;
using Xunit;

/// <summary>Finishing a level: panel, stars, score, saved record, high score, next level.</summary>
public class LevelFinishedTests
{
    static HighScore Badge { get { return Object.FindObjectOfType(typeof(HighScore)) as HighScore; } }

    /// <summary>Flies to zMax, then waits until the panel's score has counted up to the run's score.</summary>
    static int Finish()
    {
        // A crash instead of a finish fails the next assertion.
        Play.Until(() => GlobalOptions.gameState != GameStates.PLAY);
        Assert.Equal(GameStates.LEVEL_COMPLETE, GlobalOptions.gameState);
        int score = Timer.instance.getScore();
        string text = score.ToString();
        // The panel's score reaches the run's score over frames, so this waits until the two texts
        // match.
        Play.Until(() => LevelFinishedMenu.instance != null && LevelFinishedMenu.instance.score.text == text);
        Assert.Equal(text, LevelFinishedMenu.instance.score.text);
        return score;
    }

    static ParticleEmitter Particles { get { return Badge.stamp.GetComponentsInChildren<ParticleEmitter>()[0]; } }

    static void Seed(string level, int score, int stars)
    {
        // The record is kept under the level's name in the form score|stars, e.g. "99999|1".
        PlayerPrefs.SetString(level, new LevelData(score, stars).GetStringSerialization());
    }

    [Fact]
    public void FinishingSavesTheRunsRecordShowsTheBadgeOnceAndALowerRunKeepsTheFirstScore()
    {
        Menu2.page = 0;
        Host.Start(null);
        Assert.True(Host.Tap("L0"));
        int first = Finish();
        LevelData saved = LevelDataFactory.LoadLevelData("L0");
        Assert.Equal(first, saved.score);
        Assert.Equal(1, saved.stars);
        Assert.NotNull(Badge);
        Assert.True(LevelFinishedMenu.instance.buttonNext.animation.isPlaying);

        Assert.True(Host.Tap("ButtonReplay"));
        Play.Until(() => GlobalOptions.gameState == GameStates.PLAY);
        Host.Steer(-200, 0);
        Host.Wait(4);
        Host.Lift();
        int second = Finish();
        // A lower-scoring run shows no badge, and the record keeps the first score.
        Assert.True(second > 0 && second < first);
        Assert.Null(Badge);
        saved = LevelDataFactory.LoadLevelData("L0");
        Assert.Equal(first, saved.score);
        Assert.Equal(1, saved.stars);
    }

    [Fact]
    public void RecordKeepsTheBetterScoreAndTheBetterStarsSeparately()
    {
        Menu2.page = 0;
        Host.Start(null);
        Seed("L0", 99999, 0);
        Assert.True(Host.Tap("L0"));
        Finish();
        Assert.Null(Badge);
        // Stored 99999 beats this run's score, but its 1 star beats the stored 0, so the record
        // becomes 99999|1 with no badge: each part keeps its better value.
        Assert.Equal("99999|1", PlayerPrefs.GetString("L0"));

        Seed("L0", 1, 3);
        Assert.True(Host.Tap("ButtonReplay"));
        Play.Until(() => GlobalOptions.gameState == GameStates.PLAY);
        int score = Finish();
        Assert.NotNull(Badge);
        // Reversed: the stored score of 1 loses and the stored 3 stars stay, and the badge shows.
        Assert.Equal(score + "|3", PlayerPrefs.GetString("L0"));
    }

    [Fact]
    public void StampShakesThePanelOnlyInLevelComplete()
    {
        Menu2.page = 0;
        Host.Start(null);
        Assert.True(Host.Tap("L0"));
        Finish();
        Play.Until(() => Badge != null && Particles.emit);
        Assert.True(Particles.enabled);
        Assert.True(Badge.stamp.audio.isPlaying);
        Assert.True(LevelFinishedMenu.instance.animation.isPlaying);

        // The stamp lands during the replay's fly-out: a shake would cut the fly-out short.
        Seed("L0", 1, 0);
        Assert.True(Host.Tap("ButtonReplay"));
        Play.Until(() => GlobalOptions.gameState == GameStates.PLAY);
        Finish();
        Play.Until(() => Badge != null);
        Assert.True(Host.Tap("ButtonReplay"));
        Host.Wait(1);
        Assert.Equal(GameStates.PLAY, GlobalOptions.gameState);
        // One second after Replay the new run is in PLAY, with the player below z 2.
        Assert.True(Player.instance.zalvatixTransform.position.z < 2);

        // The same for ButtonNext's fly-out.
        Seed("L0", 1, 0);
        // Waits 12 s, then until the replayed run has shown its badge again.
        Host.Wait(12);
        Play.Until(() => Badge != null);
        Assert.True(Host.Tap("ButtonNext"));
        Host.Wait(1);
        Assert.Equal("L1", Application.loadedLevelName);
    }

    [Fact]
    public void ButtonNextLoadsTheNextLevelAndIsInactiveOnTheLast()
    {
        Menu2.page = 0;
        Host.Start(null);
        Assert.True(Host.Tap("L0"));
        foreach (string next in new[] { "L1", "L2" })
        {
            Finish();
            Host.Wait(0.5f); // past the stamp's fall (see the test above)
            Assert.True(Host.Tap("ButtonNext"));
            Host.Wait(1);
            Assert.Equal(next, Application.loadedLevelName);
            Assert.Equal(GameStates.PLAY, GlobalOptions.gameState);
        }

        Finish();
        // On the last level, L2, ButtonNext's red is set to 0.2, and a tap keeps L2 loaded with
        // the panel still up.
        Assert.Equal(0.2f, LevelFinishedMenu.instance.buttonNext.GetComponent<tk2dSprite>().color.r);
        Assert.True(Host.Tap("ButtonNext"));
        Host.Wait(1);
        Assert.Equal("L2", Application.loadedLevelName);
        Assert.True(LevelFinishedMenu.instance != null);
    }
}
