/*
 * Base for menus whose FadeOut does nothing unless overridden, as LevelFinishedMenu and PauseMenu
 * do.
 */
using UnityEngine;

public class Menu : Zalvatix {

	public virtual void FadeOut(string functionName) {

    }
}
