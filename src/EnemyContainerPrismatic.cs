/*
 * Slides a container back and forth along its own axes. Each axis has a speed and a min/max offset
 * pair in x, y and z, measured from the start local position. Crossing either limit clamps the
 * position and reverses that axis's speed. GameRestart puts back the start position and speeds.
 */
using UnityEngine;

public class EnemyContainerPrismatic : EnemyContainerBase, IReloadable
{
	//minimalni a maximalni pootunuti drahy
	public Vector2 x,y,z;
	public float xSpeed = 0f, ySpeed = 0f, zSpeed = 0f;
	private float curXSpeed;
	private float curYSpeed;
	private float curZSpeed;
	private Vector3 initPosition;

	private void Start()
	{
		base.Start();

		initPosition = zalvatixTransform.localPosition;
		this.curXSpeed = xSpeed;
		this.curYSpeed = ySpeed;
		this.curZSpeed = zSpeed;
	}
	
	public override void GameRestart()
	{
		//vrati pozici a rychlosti
		base.GameRestart();

		zalvatixTransform.localPosition = initPosition;
		this.curXSpeed = xSpeed;
		this.curYSpeed = ySpeed;
		this.curZSpeed = zSpeed;
				
	}
	
	/// <summary>
	/// Overrides the base Update, so the accumulated time is not used. Inactive periods are not
	/// caught up, and each frame moves by that frame's deltaTime only.
	/// </summary>
	public override void Update()
	{
        if(GlobalOptions.pause)
            return;
		
        if(!enemyActive)
            return;
		// pouzijeme standardni deltaTime, aby framerate doopravdy nemel vliv na rychlost animace
		Move(Time.deltaTime);
	}
	
	public override void Move(float time)
	{
		zalvatixTransform.Translate(new Vector3(curXSpeed, curYSpeed, curZSpeed)*time);

		bool change = false;
		float actualX = zalvatixTransform.localPosition.x;
		float actualY = zalvatixTransform.localPosition.y;
		float actualZ = zalvatixTransform.localPosition.z;

		// The .x component is the minimum offset and .y the maximum. With start x 2, limits (-1,
		// 3) and speed 1.5, passing 5 snaps to 5 and reverses to -1.5, which then runs back toward
		// 1.
		if (zalvatixTransform.localPosition.x > initPosition.x + x.y)
		{
			actualX = initPosition.x + x.y;
			change = true;
			curXSpeed = -curXSpeed;
		}
		if (zalvatixTransform.localPosition.x < initPosition.x + x.x)
		{
			actualX = initPosition.x + x.x;
			change = true;
			curXSpeed = -curXSpeed;
		}

		if (zalvatixTransform.localPosition.y > initPosition.y + y.y)
		{
			actualY = initPosition.y + y.y;
			change = true;
			curYSpeed = -curYSpeed;
		}
		if (zalvatixTransform.localPosition.y < initPosition.y + y.x)
		{
			actualY = initPosition.y + y.x;
			change = true;
			curYSpeed = -curYSpeed;
		}

		if (zalvatixTransform.localPosition.z > initPosition.z + z.y)
		{
			actualZ = initPosition.z + z.y;
			change = true;
			curZSpeed = -curZSpeed;
		}
		if (zalvatixTransform.localPosition.z < initPosition.z + z.x)
		{
			actualZ = initPosition.z + z.x;
			change = true;
			curZSpeed = -curZSpeed;
		}

		if(change)
			zalvatixTransform.localPosition = new Vector3(actualX, actualY, actualZ);
	}
}
