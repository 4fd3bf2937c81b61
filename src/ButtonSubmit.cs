/*
 * Button that starts the Android in-app purchase "remove_adds" on click, then fades itself and
 * ignores presses until SetActive(true) is called.
 */
using UnityEngine;

public class ButtonSubmit : GuiButton {

	private bool isActive = true;
	
	public ButtonSubmit() {
	}
	
	private Cart _cart = null;
	
	public Cart cart {
		get {
			// Finds the scene's Cart on first access and caches it; if none exists the search
			// repeats on every access.
			if (_cart == null)
				_cart = FindObjectOfType(typeof(Cart)) as Cart;
			return _cart;
		}
	}
	
	
	public override void OnClick() {
		if (!isActive) return;
		// Disabling first makes later taps return early, so a second purchase is not started from
		// this button.
		SetActive(false);

		IABAndroid.purchaseProduct("remove_adds");
	}

	public override void OnDown () {
	
		if (!isActive) return;
		base.OnDown ();
	}

	
	public  void SetActive(bool active)
	{
		if (active)
		{
			Color color = new Color(1,1,1,1);
			tk2dSprite sprite = this.gameObject.GetComponent<tk2dSprite>();
			sprite.color = color;
			isActive = true;
		}
		else
		{
			Color color = new Color(1,1,1,0.2f);
			tk2dSprite sprite = this.gameObject.GetComponent<tk2dSprite>();
			sprite.color = color;
			isActive = false;
		}
	}
}
