/*
 * Enumerates four states: up, down, and the beginning of each.
 */
using UnityEngine;

public enum SpeedJoystickStates
{
	UP,
	DOWN,
	BEGIN_DOWN,
	BEGIN_UP
}
