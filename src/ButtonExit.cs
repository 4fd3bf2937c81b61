/*
 * Quits the application on a click or the Escape key. While the game is BUYING it ignores clicks,
 * presses and its whole Update, including the base button handling.
 */
using UnityEngine;

public class ButtonExit : GuiButton {
	
	public override void OnClick() {
		if (GlobalOptions.gameState == GameStates.BUYING) return;
		Application.Quit();
	}

	public override void Update() {
		if (GlobalOptions.gameState == GameStates.BUYING) return;
		base.Update();
		if (Input.GetKeyDown(KeyCode.Escape)) {
			OnClick();
		}
	}

    public override void OnDown() {
        if (GlobalOptions.gameState == GameStates.BUYING) return;
        base.OnDown();
    }
}
