/*
 * Opens the purchase cart when clicked. At start it removes itself unless GlobalOptions.isFree()
 * and loops an "Attention" pulse. Clicks and presses are ignored while the game is BUYING, and a
 * press stops the pulse until release.
 */
using UnityEngine;

public class ButtonBuy : GuiButton {
	public Cart cartPrefab;
	
	void Start () {
		if (GlobalOptions.isFree() == false) {
            Destroy(gameObject);
		}
        AnimationFactory.AttentionLoop(this, 1.4f, 1.05f, "Attention", null, true);
	}
	
	public override void OnClick() {
		if (GlobalOptions.gameState == GameStates.BUYING) return; 
		Cart cart = Instantiate(cartPrefab) as Cart;
		cart.FadeIn();
	}

    public override void OnDown() {
        if (GlobalOptions.gameState == GameStates.BUYING) return;
        animation.Stop();
		base.OnDown();
    }

    public override void OnUp() {
		animation.Play("Attention");
        base.OnUp();
    }
}
