/*
 * A level-select button: clicking it while in the menu loads the scene named after this object,
 * and setters fill in the number, the high score and a three-slot star row. SetInactive dims
 * everything and stops the button's base update unless debug mode is on.
 */
using UnityEngine;

public class Level : GuiButton {
	
	private int number;
	public tk2dTextMesh meshNumber;
	public tk2dTextMesh meshScore;
	public tk2dSprite[] stars;
	public tk2dSprite[] grayStars;

	private bool isActive = true;

	public override void OnClick() {
		if (GlobalOptions.gameState != GameStates.MENU) return;

		Preloader.LoadLevel(name);
	}

	public void SetNumber(int n) {
		number = n;
		meshNumber.text = string.Format("{0}", number);
		meshNumber.Commit();
	}

	public void SetStarCount(int n) {
		// Both star arrays need at least three entries; for example n = 2 shows gold stars 0 and 1
		// and gray star 2.
		for(int i = 0; i < 3; i++) {
			if(i >= n) {
				stars[i].gameObject.active = false;
				grayStars[i].gameObject.active = true;
			}
			else {
				stars[i].gameObject.active = true;
				grayStars[i].gameObject.active = false;
			}
		}
	}

	public void SetInactive() {
		Color color = new Color(0.2f, 0.2f, 0.2f, 1.0f);
		tk2dSprite sprite = gameObject.GetComponent<tk2dSprite>();
		sprite.color = color;
		for(int i = 0; i < 3; i++) {
			stars[i].color = color;
			grayStars[i].color = color;
		}
		meshNumber.color = color;
		meshScore.color = color;

		isActive = false;
	}

	public void SetHighScore(int n) {
		meshScore.text = string.Format("{0}", n);
		meshScore.Commit();
	}

	public override void Update() {
		if(isActive || GlobalOptions.debug)
		base.Update();
	}
}
