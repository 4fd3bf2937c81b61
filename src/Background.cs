using UnityEngine;

/// <summary>
/// The pipe background that rides with the player, found by type in Player.
/// </summary>
public class Background : Zalvatix
{
}
