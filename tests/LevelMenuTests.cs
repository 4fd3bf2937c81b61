/*
 * Seeds saved level records, reloads Menu2 and reads each Level button's number, score, star icons
 * and colour, then taps buttons to see which levels load. Menu must run before any lookup, because
 * the records are written before the scene is reloaded.
 */
using UnityEngine;
using Xunit;

/// <summary>The level menu shows records and opens levels.</summary>
public class LevelMenuTests
{
    static Level L(string name)
    {
        foreach (Level l in (Level[])Object.FindObjectsOfType(typeof(Level)))
            if (l.name == name) return l;
        return null;
    }

    static void Menu(string records)
    {
        GlobalOptions.debug = false;
        Menu2.page = 0;
        Host.Start(null);
        // Each space-separated record is key=value. For example, "L0=500|2" stores "500|2" under
        // L0, and the reload below lets the menu read it.
        foreach (string r in records.Split(' ', System.StringSplitOptions.RemoveEmptyEntries))
            PlayerPrefs.SetString(r.Split('=')[0], r.Split('=')[1]);
        Engine.LoadScene("Menu2");
        Host.Frame();
    }

    static string Stars(Level l)
    {
        string s = "";
        // Each of the three slots gives G for a shown star, g for a gray one and - otherwise, so
        // "GGg" means two stars out of three.
        for (int i = 0; i < 3; i++) s += l.stars[i].gameObject.active ? "G" : l.grayStars[i].gameObject.active ? "g" : "-";
        return s;
    }

    [Fact]
    public void RecordShowsOnItsButtonOpensTheNextAndTapLoadsTheLevel()
    {
        Menu("L0=500|2");
        Level l0 = L("L0");
        Assert.Equal("1", l0.meshNumber.text);
        Assert.Equal("500", l0.meshScore.text);
        Assert.Equal("GGg", Stars(l0));
        Assert.Equal("0", L("L1").meshScore.text);
        Assert.Equal("ggg", Stars(L("L1")));
        // A red value of 1 marks L1 as opened by the L0 record, and 0.2 marks L2 as closed, so
        // tapping L2 leaves Menu2 loaded.
        Assert.Equal(1f, L("L1").meshNumber.color.r);
        Assert.Equal(0.2f, L("L2").meshNumber.color.r);

        Assert.True(Host.Tap("L2"));
        Assert.Equal("Menu2", Application.loadedLevelName);
        Assert.True(Host.Tap("L0"));
        Assert.Equal("L0", Application.loadedLevelName);
        Assert.Equal(GameStates.PLAY, GlobalOptions.gameState);
    }

    [Fact]
    public void AnyRecordOpensTheNextLevelAndStarsSplitAtTheCount()
    {
        Menu("L0=10|3 L1=0|0");
        Assert.Equal("GGG", Stars(L("L0")));
        Assert.Equal("ggg", Stars(L("L1")));
        Assert.True(Host.Tap("L2"));
        Assert.Equal("L2", Application.loadedLevelName);
    }

    [Fact]
    public void OnlyTheButtonsOfMenu2PageShow()
    {
        // Page 1 is set before Start, so L0 is absent from the scene and Tap reports false.
        Menu2.page = 1;
        Host.Start(null);
        Menu2.page = 0;
        Assert.Null(L("L0"));
        Assert.False(Host.Tap("L0"));
    }
}
