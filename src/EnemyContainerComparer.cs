using System;
using UnityEngine;
using System.Collections;

/// <summary>
/// Orders containers by world z, nearest first.
/// </summary>
public class EnemyContainerComparer : IComparer
{
	public EnemyContainerComparer()
	{
	}
	// implement method to sort EnemyContainer by z value
	int IComparer.Compare(System.Object x, System.Object y)
	{
		// Never returns 0, so equal z values get an arbitrary but harmless order.
		return (((EnemyContainerBase)x).zalvatixTransform.position.z < ((EnemyContainerBase)y).zalvatixTransform.position.z ? -1 : 1);
	}
}
