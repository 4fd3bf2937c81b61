/*
 * Base for a moving group of enemies. Start collects the direct children that are not containers
 * themselves. Update feeds elapsed time to the subclass's Move. SetActive hides or shows the
 * children, and GameRestart resets each child's reloadable scripts.
 */
using UnityEngine;
using System.Collections;

abstract public class EnemyContainerBase : Zalvatix, IReloadable
{
    protected bool enemyActive = true;
	private ArrayList enemies;
	private float time;


	public void Start()
	{
		enemies = new ArrayList();

		foreach(Transform child in this.zalvatixTransform)
        {
			// Nested containers are excluded so they manage their own children.
			if(child.GetComponent<EnemyContainerBase>() == null)
				enemies.Add(child.gameObject);
        }
	}

	public virtual void GameRestart()
	{
		time = 0;

		// kazdemu GameObjectu najde script typu IReloadable a zresetuje ho
		foreach(GameObject go in enemies)
		{
			Zalvatix[] scripts = go.GetComponents<Zalvatix>();
			foreach(Zalvatix script in scripts)
				if(script != null && script is IReloadable)
					((IReloadable)script).GameRestart();
		}
	}

	public virtual void Update()
	{
        if(GlobalOptions.pause)
            return;
		// Time keeps accumulating while the container is inactive. After 2 seconds switched off,
		// the next active frame calls Move(2.0) and catches up in one step.
		time += Time.deltaTime;

        if(!enemyActive)
            return;

		Move(time);
		
		time = 0;
	}
	
	abstract public void Move(float time);

    public void SetActive(bool active)
    {
        enemyActive = active;
        // vypnu render - ostatni komponenty bezi porad
        foreach(GameObject go in enemies)
        {
            // Only rendering is switched. Collected children keep their other components running,
            // and Move stops through enemyActive.
            go.renderer.enabled = active;
        }
    }
}
