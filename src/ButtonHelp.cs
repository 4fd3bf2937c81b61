/*
 * Opens one Helper on the game-over screen. Clicks and presses are accepted only in GAME_OVER
 * while no helper exists. The helper is spawned at the Gui root, parented to it and placed a
 * quarter unit along its local z axis.
 */
using UnityEngine;

public class ButtonHelp : GuiButton
{
    public Helper helperPrefab;
    private Helper helper;

    public override void OnClick()
    {
        if (GlobalOptions.gameState != GameStates.GAME_OVER ||
            this.helper != null)
            return;

        this.helper = Instantiate(helperPrefab, Gui.instance.zalvatixTransform.position, Gui.instance.zalvatixTransform.rotation)
            as Helper;
        this.helper.zalvatixTransform.parent = Gui.instance.zalvatixTransform;
        this.helper.zalvatixTransform.localPosition = new Vector3(0, 0, 0.25f);
    }

    public override void OnDown()
    {
        // The same guard as OnClick keeps the press effect and isDown off whenever a click would
        // be ignored, so no release can trigger it.
        if (GlobalOptions.gameState != GameStates.GAME_OVER ||
            this.helper != null)
            return;
        base.OnDown();
    }

    public void PlayAnimationAttention()
    {
        // Called by GameOverMenu once the game-over fly-in finishes.
        AnimationFactory.Attention(this, 3, 1.15f, 5, "attention", null, true);
    }
}
