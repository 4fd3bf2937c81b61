using UnityEngine;

public class GuiBackground : Zalvatix
{
	/// <summary>
	/// Awake runs before other scripts can call Activate, so the background starts tinted white at
	/// 0.18 opacity and hidden.
	/// </summary>
	private void Awake ()
    {
        tk2dSprite sprite = this.gameObject.GetComponent<tk2dSprite>();
        sprite.color = new Color(1f, 1f, 1f, 0.18f);

        this.renderer.enabled = false;
    }

    public void Activate(bool activate)
    {
        this.renderer.enabled = activate;
    }
}
