/*
 * Plays the stamp object's default animation when faded in.
 */
using UnityEngine;

public class HighScore : Zalvatix
{
	public GameObject stamp;

	public void FadeIn()
	{
		stamp.animation.Play();
	}
}
