using UnityEngine;

/// <summary>
/// Level-select scene. Each Level button, named L0, L1, ..., shows its saved record and is dimmed
/// while the level before it has none; only the twelve buttons of the current page are shown.
/// </summary>
public class Menu2 : Zalvatix {

    /// <summary>
    /// Twelve levels per page; set by ButtonMenu before the scene loads.
    /// </summary>
    public static int page = 0;

    void Start() {
        GlobalOptions.gameState = GameStates.MENU;

        Level[] levels = FindObjectsOfType(typeof(Level)) as Level[];
        foreach (Level level in levels) {
            int n = int.Parse(level.name.Substring(1));
            LevelData levelData = LevelDataFactory.LoadLevelData(level.name);

            level.SetNumber(n + 1);
            level.SetHighScore(levelData != null ? levelData.score : 0);
            level.SetStarCount(levelData != null ? levelData.stars : 0);

            // L0 is always open.
            if (n > 0 && LevelDataFactory.LoadLevelData("L" + (n - 1)) == null) {
                level.SetInactive();
            }
            if (n / 12 != page) {
                level.gameObject.SetActiveRecursively(false);
            }
        }
    }
}
