/*
 * Leaves a level for the level menu from game-over, pause or level-complete, also on the Escape
 * key. It fades out the parent Menu with FlyOutMenuStop and sets the state to MENU.
 */
using System;
using UnityEngine;

public class ButtonMenu : GuiButton
{
    public override void OnClick ()
    {
        if(GlobalOptions.gameState != GameStates.GAME_OVER && GlobalOptions.gameState != GameStates.pause && GlobalOptions.gameState != GameStates.LEVEL_COMPLETE)
            return;

        string[] level = Application.loadedLevelName.Split(new char[]{'L'});

        // The text after the 'L' must parse as the level number. A scene named L25 splits into ""
        // and "25", and integer division gives page 25 / 12 = 2.
        int lvl = int.Parse(level[1]);

        Menu2.page = lvl / 12;
        Menu menu = zalvatixTransform.parent.gameObject.GetComponent<Menu>();
        menu.FadeOut("FlyOutMenuStop");
        GlobalOptions.gameState = GameStates.MENU;
    }

    public override void Update()
    {
        base.Update();
        if (Input.GetKeyDown(KeyCode.Escape))
            this.OnClick();
    }
}
