/*
 * Marker component for the game-over banner that Gui spawns and GameOverMenu finds.
 */
using UnityEngine;

public class GameOver : Zalvatix
{
}
