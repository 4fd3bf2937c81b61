/*
 * Saves a record while scene L0 is loaded, reads it back under that name with its score and stars,
 * and expects no record for L1.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LevelDataTests
{
    [Fact]
    public void RecordSavedUnderTheLoadedSceneReadsBack()
    {
        Engine.Reset(null);
        Engine.RegisterScene("L0", () => { });
        Engine.LoadScene("L0");

        LevelDataFactory.SaveLevelData(new LevelData(500, 2));

        LevelData saved = LevelDataFactory.LoadLevelData("L0");
        Assert.Equal(500, saved.score);
        Assert.Equal(2, saved.stars);
        Assert.Null(LevelDataFactory.LoadLevelData("L1"));
    }
}
