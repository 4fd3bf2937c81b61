/*
 * Pickup that adds time. On hit it hides itself, disables its collider, adds 1 to the
 * SpeedJoystick found in the scene and runs the base hit logic. GameRestart re-enables only the
 * collider.
 */
using UnityEngine;

public class Tablet : EnemyBase, IReloadable
{
	private SpeedJoystick _speedJoystick;

	public SpeedJoystick speedJoystick
	{
		get
		{
			// Found by type on first use and cached.
			if(_speedJoystick == null)
				_speedJoystick = FindObjectOfType(typeof(SpeedJoystick)) as SpeedJoystick;
			return _speedJoystick;
		}
	}

	public override void OnHit(Collider other)
	{
		collider.enabled = false;
		renderer.enabled = false;

		speedJoystick.AddTime(1);

		base.OnHit(other);
	}
	
	public void GameRestart()
	{
		this.collider.enabled = true;
	}
}
