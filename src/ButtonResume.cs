/*
 * Resumes from pause by fading out the parent menu with FlyOutResumeStop. The game state is not
 * changed here.
 */
using UnityEngine;

public class ButtonResume : GuiButton
{
    public override void OnClick ()
    {
        if(GlobalOptions.gameState != GameStates.pause)
            return;

        //  resume parent object -> pausemenu
        Menu menu = zalvatixTransform.parent.gameObject.GetComponent<Menu>();
        menu.FadeOut("FlyOutResumeStop");
    }
}
