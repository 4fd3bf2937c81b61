/*
 * Swings a container back and forth about its local axes. Each axis turns at its own
 * degrees-per-second rate. When the tilt from the start rotation exceeds that axis's bound, it is
 * clamped and the rate reverses. GameRestart restores the start rotation and the initial rates.
 */
using UnityEngine;

public class EnemyContainerOscillation : EnemyContainerBase, IReloadable
{
	//otaceni
	public float xRotateDegree = 0f, yRotateDegree = 0f, zRotateDegree = 0f;
	//maximalni otoceni
	public float xDegreeBound, yDegreeBound, zDegreeBound;
	//maximalni prave dosazene otoceni
	private float needXBound;
	private float needYBound;
	private float needZBound;
	//prave dosazene otoceni
	private float curXRotateDegree;
	private float curYRotateDegree;
	private float curZRotateDegree;
	private Quaternion initRotation;

	private void Start()
	{
		base.Start();

		curXRotateDegree = xRotateDegree;
		curYRotateDegree = yRotateDegree;
		curZRotateDegree = zRotateDegree;

		initRotation = zalvatixTransform.localRotation;

		this.needXBound = xDegreeBound;
		this.needYBound = yDegreeBound;
		this.needZBound = zDegreeBound;
	}
	public override void GameRestart()
	{
		base.GameRestart();

		this.curXRotateDegree = xRotateDegree;
		this.curYRotateDegree = yRotateDegree;
		this.curZRotateDegree = zRotateDegree;
		zalvatixTransform.localRotation = this.initRotation;
	}
	
	public override void Move(float time)
	{
		zalvatixTransform.Rotate(new Vector3(this.curXRotateDegree, this.curYRotateDegree, this.curZRotateDegree)*time);

		float x = zalvatixTransform.localRotation.eulerAngles.x;
		float y = zalvatixTransform.localRotation.eulerAngles.y;
		float z = zalvatixTransform.localRotation.eulerAngles.z;

		bool change = false;

		float actX = zalvatixTransform.localRotation.eulerAngles.x;
		float actY = zalvatixTransform.localRotation.eulerAngles.y;
		float actZ = zalvatixTransform.localRotation.eulerAngles.z;

		// Euler angles come back in 0 to 360, so angles below 180 count as positive tilt and
		// angles above 180 as negative. With bound 30 and rate 20, an angle of 32 snaps to 30 and
		// the rate becomes -20. An angle of 325, which is -35, is below 330, so it snaps to -30
		// and the rate reverses.
		if (actX < 180)
		{
			if(actX > needXBound)
			{
				x = needXBound;
				change = true;
				this.curXRotateDegree = -this.curXRotateDegree;
			}
		}
		if (actX > 180)
		{
			if(actX < 360 - needXBound)
			{
				x = -needXBound;
				change = true;
				this.curXRotateDegree = -this.curXRotateDegree;
			}
		}

		if (actY < 180)
		{
			if(actY > needYBound)
			{
				y = needYBound;
				change = true;
				this.curYRotateDegree = -this.curYRotateDegree;
			}
		}
		else
			if (actY > 180)
		{
			if(actY < 360 - needYBound)
			{
				y = -needYBound;
				change = true;
				this.curYRotateDegree = -this.curYRotateDegree;
			}
		}
		if (actZ < 180)
		{
			if(actZ > needZBound)
			{
				z = needZBound;
				change = true;
				this.curZRotateDegree = -this.curZRotateDegree;
			}
		}
		if (actZ > 180)
		{
			if(actZ < 360 - needZBound)
			{
				z = -needZBound;
				change = true;
				this.curZRotateDegree = -this.curZRotateDegree;
			}
		}

		// Axes that were not clamped keep their current angles in the rewritten rotation. Exactly
		// 180 falls in neither branch.
		if(change)
			zalvatixTransform.localRotation = Quaternion.Euler(new Vector3(x, y, z));
	}
}
