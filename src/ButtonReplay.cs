/*
 * Replays from game-over, pause or level-complete by fading out the parent Menu with
 * FlyOutReplayStop and setting REPLAYING at once, so repeated clicks are ignored.
 */
using UnityEngine;

public class ButtonReplay : GuiButton
{
    public override void OnClick ()
    {
        if(GlobalOptions.gameState != GameStates.GAME_OVER && GlobalOptions.gameState != GameStates.pause && GlobalOptions.gameState != GameStates.LEVEL_COMPLETE)
            return;

        Menu menu = zalvatixTransform.parent.gameObject.GetComponent<Menu>();
        menu.FadeOut("FlyOutReplayStop");
        GlobalOptions.gameState = GameStates.REPLAYING;
    }
}
