/*
 * Switches enemy containers on and off by distance from the player along z. Start gathers every
 * container, sorts them nearest first by z and splits them into active and inactive lists. It also
 * sets GlobalOptions.zMax. Each fixed step activates or retires containers at the front of those
 * lists. GameRestart rebuilds the lists and restarts every container.
 */
using UnityEngine;
using System.Collections;

public class EnemyFactory : MonoBehaviour, IReloadable
{
	private ArrayList enemyContainers;
	private int coroutineCounter = GlobalOptions.coroutineNumber;
	private ArrayList enemyContainersActivated, enemyContainersNotActive;
	private int i, j;
	
	public void Start()
	{
		i = 0;
		j = 0;
		EnemyContainerBase[] containers = FindObjectsOfType(typeof(EnemyContainerBase)) as EnemyContainerBase[];

		enemyContainers = new ArrayList(containers.Length);
		enemyContainersActivated = new ArrayList();
		enemyContainersNotActive = new ArrayList();
		foreach(EnemyContainerBase container in containers)
		{
			enemyContainers.Add(container);
		}
		enemyContainers.Sort( new EnemyContainerComparer() );

		Init();
	}
	
	private void Init()
	{
		foreach(EnemyContainerBase container in enemyContainers)
		{
			// Containers beyond player z plus far start hidden and wait in the inactive list.
			if(container.zalvatixTransform.position.z > Player.instance.zalvatixTransform.position.z + GlobalOptions.far)
			{	
				container.SetActive(false);
				enemyContainersNotActive.Add(container);
			}
			else
			{
				container.SetActive(true);
				enemyContainersActivated.Add(container);
			}
		}
		// Needs at least one container. A farthest container at z 123.4 gives CeilToInt(133.4) =
		// 134.
		GlobalOptions.zMax = Mathf.CeilToInt((enemyContainers[enemyContainers.Count-1] as EnemyContainerBase).zalvatixTransform.position.z + 10);
	}
	public void GameRestart()
	{
		// Start allocates fresh lists, so earlier activation state is discarded before each
		// container resets.
		Start();
		foreach(EnemyContainerBase container in enemyContainers)
			container.GameRestart();
	}

	private void FixedUpdate()
	{
		coroutineCounter++;

		if(coroutineCounter >= 5)
			coroutineCounter = 0;
		// i and j stay 0, and both lists are built and appended in ascending z. So each step
		// retires at most the nearest active container once it is 8 units behind the player, and
		// activates at most the nearest waiting one once it is within far.
		if(enemyContainersActivated.Count != 0)
		{
				EnemyContainerBase container = enemyContainersActivated[j] as EnemyContainerBase;
				if(container.zalvatixTransform.position.z + 8 < Player.instance.zalvatixTransform.position.z)
				{
					container.SetActive(false);
					enemyContainersActivated.RemoveAt(j);
				}
		}
		if(enemyContainersNotActive.Count != 0)
		{
			EnemyContainerBase container = enemyContainersNotActive[i] as EnemyContainerBase;
			if(container.zalvatixTransform.position.z < Player.instance.zalvatixTransform.position.z + GlobalOptions.far)
			{
				container.SetActive(true);
				enemyContainersActivated.Add(container);
				enemyContainersNotActive.RemoveAt(i);
			}
		}
	}

}
