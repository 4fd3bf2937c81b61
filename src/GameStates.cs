using UnityEngine;

/// <summary>
/// The game's state; none is the value before any scene sets one.
/// </summary>
public enum GameStates
{
	none,
	intro,
	pause,
	BUYING,
	PLAY,
	GAME_OVER,
	LEVEL_COMPLETE,
	MENU,
	REPLAYING
}
