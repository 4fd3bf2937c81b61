/*
 * Runs the ad-removal purchase dialog. FadeIn switches the game to BUYING, spawns a background and
 * flies the cart in from above the screen, and Start sets up the billing plugin and subscribes to
 * its events. A success stores REMOVE_ADS and flies the cart out, while a failure or cancel
 * re-enables the submit button. FlyOutStop runs after the fly-out: it returns the game to MENU and
 * destroys the background, the buy button when the game is not free, and the cart.
 */
using UnityEngine;

public class Cart : Zalvatix {
	public GuiBackground guiBackgroundPrefab;
	
	private GuiBackground guiBackground;
	private bool inited;
	public tk2dTextMesh price;
	public ButtonSubmit buttonSubmit;
	public GameObject load;
	private ButtonBuy _buttonBuy;
	
	private string androidRSA = "YOUR_GOOGLE_PLAY_LICENSE_PUBLIC_KEY";
	private string[] productIdentifiers = new string[] {
		"removeAdds"
	};
	
	void Start() {
		IABAndroid.init(androidRSA);
		IABAndroid.purchaseSucceededEvent += PurchaseSucceeded;
		IABAndroid.purchaseFailedEvent += PurchaseFailed;
		IABAndroid.purchaseCancelledEvent += PurchaseCancelled;
		
		price.gameObject.active = true;
		buttonSubmit.SetActive(true);
        inited = true;

        price.text = "0.99$";
		price.Commit();
		
		load.gameObject.active = false;
	}
	
	void PurchaseSucceeded(string productId) {
		PlayerPrefs.SetInt(PlayerPrefsKeys.REMOVE_ADS, 1);
		RemoveAddsPurchase();
	}
	
	public void RemoveAddsPurchase() {
		price.text = "success!";
		price.Commit();
		
		FadeOut();
	}
	
	public ButtonBuy buttonBuy {
		get {
			if (_buttonBuy == null) _buttonBuy = FindObjectOfType(typeof(ButtonBuy)) as ButtonBuy;
			return _buttonBuy;
		}
	}
	
	public void FadeOut() {
		Mesh mesh = GetComponent<MeshFilter>().mesh;
		Bounds bounds = mesh.bounds;

		Camera camera = Cameras.GetGUICamera();
		// bottomPosition is the world point at the bottom centre of the screen. The fly-out target
		// shifts local y by that point's y minus half the mesh height and keeps x and z.
		Vector3 bottomPosition = camera.ScreenToWorldPoint(new Vector3(Screen.width/2, 0, 0));
		AnimationFactory.FlyOutXYZ(
			this, 
			new Vector3(zalvatixTransform.localPosition.x, (zalvatixTransform.localPosition.y + bottomPosition.y - bounds.extents.y), zalvatixTransform.localPosition.z),
			0.5f,
			"FadeOut",
			"FlyOutStop",
			true
		);
	}
	
	public void FadeIn() {
		GlobalOptions.gameState = GameStates.BUYING;
		
		guiBackground = Instantiate(guiBackgroundPrefab) as GuiBackground;
		guiBackground.Activate(true);
		
		Camera camera = Cameras.GetGUICamera();
		Vector3 topPosition = camera.ScreenToWorldPoint(new Vector3(Screen.width/2, Screen.height, 0));
		// Starts half its rendered height above the top edge and half a unit in front of the GUI
		// camera, then flies to local (0, 0) at that depth.
		zalvatixTransform.position = new Vector3(topPosition.x, (topPosition.y + renderer.bounds.extents.y), ((camera.transform.position.z) + 0.5f));
		
		AnimationFactory.FlyInXYZ(
			this,
			new Vector3(0, 0, zalvatixTransform.localPosition.z),
			0.5f,
			"FlyIn",
			"FlyInStop",
			true
		);
	}
	
	/// <summary>
	/// Named as the fly-in end callback in FadeIn's FlyInXYZ call; it does nothing.
	/// </summary>
	public void FlyInStop() {
	}
	
	public void FlyOutStop() {
		// Undoes the three event subscriptions made in Start before the cart is destroyed.
		IABAndroid.purchaseSucceededEvent -= PurchaseSucceeded;
		IABAndroid.purchaseFailedEvent -= PurchaseFailed;
		IABAndroid.purchaseCancelledEvent -= PurchaseCancelled;
		GlobalOptions.gameState = GameStates.MENU;
		
        Destroy(guiBackground.gameObject);
		if (GlobalOptions.isFree() == false) {
            Destroy(buttonBuy.gameObject);
		}
        Destroy(gameObject);
	}
	
	public void Update() {
		
	}
	
	public void PurchaseFailed() {
		price.text = "failed";
		buttonSubmit.SetActive(true);
		price.Commit();
	}
	/// <summary>
	/// These string overloads match the plugin event signatures and forward to the parameterless
	/// versions, dropping the error text.
	/// </summary>
	void PurchaseFailed(string error) {
		PurchaseFailed();
	}
	void PurchaseCancelled(string error) {
		PurchaseCancelled();
	}
	public void PurchaseCancelled() {
		buttonSubmit.SetActive(true);
	}
	public void ProductListRequestFailed() {
		price.text = "error";
		price.Commit();
	}
}
