using UnityEngine;

/// <summary>
/// A pickup that adds starNumber stars once, then disables itself.
/// </summary>
public class Star : EnemyBase, IReloadable
{
	public int starNumber = 1;
	public override void OnHit(Collider other)
	{
		// The collider is switched off first so the same star cannot be counted twice.
		collider.enabled = false;
		renderer.enabled = false;

		// jedna hvezda existuje porad jen v rade 'Stars'
		for(int i = 0; i < starNumber; i++)
		{
			Stars.instance.addStar();
		}

		base.OnHit(other);
	}

	/// <summary>
	/// Only the collider is re-enabled here.
	/// </summary>
	public void GameRestart()
	{
		this.collider.enabled = true;
	}
}
