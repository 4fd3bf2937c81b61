/*
 * Fades out the Cart it finds in the scene when clicked, caching the lookup after the first find.
 */
using UnityEngine;

public class ButtonClose : GuiButton {
	private Cart _cart;
	
	public Cart cart {
		get {
			if (_cart == null) _cart = FindObjectOfType(typeof(Cart)) as Cart;
			return _cart;
		}
	}
	
	public override void OnClick() {
        cart.FadeOut();
	}
}
