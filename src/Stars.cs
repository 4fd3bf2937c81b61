/*
 * Shows collected stars in a HUD row just left of the pause button. addStar adds 300 points
 * through Timer and shows the next star with a bounce. Restart and GameRestart hide every star and
 * reset the count that getStarsCount returns.
 */
using UnityEngine;

public class Stars : Zalvatix, IReloadable {

    public static Stars instance = null;
    public tk2dSprite[] stars;
    private int currentStar;

    private int paddingX = 7;
    private int paddingY = 7;
	private bool[] starAnimations = new bool[3];
	
    private float alpha = 0.85f;

    void Start() {
        instance = this;
        
        Camera camera = Cameras.GetGUICamera();
        ButtonPause pauseButton = FindObjectOfType(typeof(ButtonPause)) as ButtonPause;

        Vector3 pauseButtonLeft = camera.WorldToScreenPoint(new Vector3(pauseButton.zalvatixTransform.position.x - pauseButton.renderer.bounds.extents.x, 0, 0));
        // The row's top sits 7 pixels below the screen top and its right 7 pixels left of the
        // pause button's left edge, both converted through screen space.
        Vector3 screenPoint = camera.ScreenToWorldPoint(new Vector3(pauseButtonLeft.x - paddingX, Screen.height - paddingY, 1));
        tk2dSprite firstStar = stars[0];
        // Offsets by the first star's local x and half-size, so that star's right and top edges
        // meet the point.
        zalvatixTransform.position = new Vector3(screenPoint.x - firstStar.transform.localPosition.x - firstStar.renderer.bounds.extents.x, screenPoint.y - firstStar.renderer.bounds.extents.y, screenPoint.z);

        Color color = Color.white;
        color.a = alpha;
        foreach (tk2dSprite star in stars) {
            star.color = color;
        }

        Restart();
    }

    public void Restart() {
        currentStar = 0;
        foreach (tk2dSprite star in stars) {
            star.gameObject.active = false;
        }
    }

    public int getStarsCount() {
        return currentStar;
    }

    public void addStar() {
        Timer.instance.addScore(300);
        
        tk2dSprite star = stars[currentStar];
        star.gameObject.active = true;

		// Restart does not clear starAnimations, so each star builds its bounce animation once and
		// replays it after restarts.
		if (starAnimations[currentStar] == false) {
			starAnimations[currentStar] = true;
	        AnimationFactory.Bounce(
				star.GetComponent<Zalvatix>(),
				1f, 1f,
				"bounce",
				null,
				true
			);
		} else {
			star.animation.Play("bounce");
		}

        currentStar++;
    }

    public void GameRestart() {
        Restart();
    }
}
