using UnityEngine;

/// <summary>
/// Loads the next level after the parent menu's fly-out; dimmed and deaf when there is none.
/// </summary>
public class ButtonNext : GuiButton
{
    private bool isActive = true;

    public override void OnClick()
    {
        if (!isActive || GlobalOptions.gameState != GameStates.LEVEL_COMPLETE)
            return;

        Menu menu = zalvatixTransform.parent.gameObject.GetComponent<Menu>();
        menu.FadeOut("FlyOutNextStop");
        // As ButtonMenu does: the panel's other buttons and its stamp leave the fly-out alone.
        GlobalOptions.gameState = GameStates.MENU;
    }

    /// <summary>
    /// Dims the sprite as Level does; taps are then ignored.
    /// </summary>
    public void SetInactive()
    {
        tk2dSprite sprite = gameObject.GetComponent<tk2dSprite>();
        sprite.color = new Color(0.2f, 0.2f, 0.2f, 1.0f);
        isActive = false;
    }

    public void PlayAnimationNext()
    {
        // Draws attention to the button once the score has been counted up.
        AnimationFactory.Attention(this, 3, 1.15f, 5, "attention", null, true);
    }

    public override void Update()
    {
        if (isActive)
            base.Update();
    }
}
