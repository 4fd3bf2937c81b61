/*
 * Loads and saves LevelData in PlayerPrefs, keyed by level name. The parameterless load and the
 * save both use the currently loaded level.
 */
using UnityEngine;

public class LevelDataFactory {
	
	public static LevelData LoadLevelData() {
		return LoadLevelData(Application.loadedLevelName);
	}
	
	public static LevelData LoadLevelData(string levelName) {
		if (PlayerPrefs.HasKey(levelName)) {
			return LevelData.LoadFromString(PlayerPrefs.GetString(levelName));
		}
		
		// null means this level has no record yet.
		return null;
	}
	
	public static void SaveLevelData(LevelData levelData) {
		PlayerPrefs.SetString(Application.loadedLevelName, levelData.GetStringSerialization());
	}
	
}
