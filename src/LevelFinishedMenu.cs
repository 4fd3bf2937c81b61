/*
 * Shows the end-of-level panel. FadeIn flies it down from above the screen, and when that ends
 * FlyInStop reads the stars from Stars and the score from Timer, merges them with the saved record
 * and saves. FixedUpdate then reveals the earned stars one by one and counts the score up. When
 * the count is done it shows the high-score badge if earned and animates the next button. FadeOut
 * takes the name of the end callback, such as FlyOutMenuStop, FlyOutReplayStop or FlyOutNextStop.
 */
using UnityEngine;

public class LevelFinishedMenu : Menu {
    public static LevelFinishedMenu instance = null;

    void Start() {
        // Stars start hidden until FixedUpdate reveals them. The next button is disabled when
        // getNextLevelName returns null.
        instance = this;
        foreach (tk2dSprite star in stars) {
            star.gameObject.active = false;
        }

        if (ZalvatixUtils.getNextLevelName() == null) {
            buttonNext.SetInactive();
        }
    }

	public override void FadeOut(string functionName) {
		Mesh mesh = GetComponent<MeshFilter>().mesh;
		Bounds bounds = mesh.bounds;

		Camera camera = Cameras.GetGUICamera();
		Vector3 bottomPosition = camera.ScreenToWorldPoint(new Vector3(Screen.width/2, 0, 0));
		AnimationFactory.FlyOutXYZ(
			this,
			new Vector3(zalvatixTransform.localPosition.x, (zalvatixTransform.localPosition.y + bottomPosition.y - bounds.extents.y), zalvatixTransform.localPosition.z),
			0.5f,
			"FadeOut",
			functionName,
			true
		);
		// Destroyed one second after the half-second fly-out starts.
		Destroy(gameObject, 1f);
	}
	
	public void FadeIn() {
		Camera camera = Cameras.GetGUICamera();
		Vector3 topPosition = camera.ScreenToWorldPoint(new Vector3(Screen.width/2, Screen.height, 0));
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
    
    private int currentStar;
    private float nextStarTime;
    private int starCount;
    private int scoreAdd;
    private int currentScore;
    private bool countStarted;
    private bool countFinished;
	
    public tk2dSprite[] stars;
    public tk2dSprite[] starsGray;
	public tk2dTextMesh score;
    public ButtonNext buttonNext;

    private void FixedUpdate() {
        // Shows one star every 2 × BOUNCE seconds, the first BOUNCE / 2 after the fly-in. Each
        // step also bounces the score label, building that animation on the first step and
        // replaying it afterwards.
        if (currentStar < starCount && Time.time > nextStarTime) {
            nextStarTime = Time.time + AnimationValues.BOUNCE * 2;

            if (animationForScoreCreated == false) {
                AnimationFactory.Bounce2(
                    score.GetComponent<Zalvatix>(),
                    AnimationValues.BOUNCE, 1f, 1.3f,
                    "bounce",
                    null,
                    true
                );
                animationForScoreCreated = true;
            } else {
				score.animation.Play("bounce");
            }

            // stars and starsGray share the index, so starsGray needs at least as many entries as
            // stars earned.
            tk2dSprite star = stars[currentStar];
            tk2dSprite starGray = starsGray[currentStar];
            starGray.gameObject.active = false;

			star.gameObject.active = true;
            AnimationFactory.Bounce(
                star.GetComponent<Zalvatix>(),
                1.3f, 1f,
                "bounce",
                null,
                true
            );
            currentStar++;
        }

        if (scoreAdd > 0 && currentScore < scoreAdd) {
            // Counts up by 15 per fixed step and clamps at the target, so a score of 40 shows 15,
            // 30, then 40.
            currentScore += 15;
            if (currentScore > scoreAdd) currentScore = scoreAdd;
			score.text = string.Format("{0}", currentScore);
            score.Commit();
        }

        // countStarted holds it back until FlyInStop has read the score, so a score of 0 finishes
        // too; countFinished makes this run only once.
        if (countStarted && currentScore == scoreAdd && countFinished == false) {
            if (showHighScore) ShowHighScore();
			
            countFinished = true;
            buttonNext.PlayAnimationNext();
        }
    }

    public void FlyOutReplayStop() {
        Player.instance.Replay();
    }

    public void FlyInStop() {
        starCount = Stars.instance.getStarsCount();
        nextStarTime = Time.time + AnimationValues.BOUNCE / 2;
        scoreAdd = Timer.instance.getScore();
        showHighScore = false;
        countStarted = true;

        LevelData levelData = new LevelData(scoreAdd, starCount);
		LevelData savedLevelData = LevelDataFactory.LoadLevelData();
		
		// Keeps the best score and the most stars separately. With a saved 500 and 3 stars, a new
		// 700 and 1 star saves 700 and 3 and shows the badge. A new 400 and 2 stars saves 500 and
		// 3 with no badge. An equal score also gets no badge.
		if (savedLevelData == null) {
			showHighScore = true;
		} else {
			if (levelData.score > savedLevelData.score) {
				showHighScore = true;
			} else {
				levelData.score = savedLevelData.score;
			}
			
			if (savedLevelData.stars > levelData.stars) {
				levelData.stars = savedLevelData.stars;
			}
		}
		
        LevelDataFactory.SaveLevelData(levelData);
    }

    public void FlyOutMenuStop() {
        Preloader.LoadLevel("Menu2");
    }

    public void FlyOutNextStop() {
        Preloader.LoadLevel(ZalvatixUtils.getNextLevelName());
    }

    public GameObject highScorePrefab;
    private bool animationForScoreCreated;
    private bool showHighScore;
    public void ShowHighScore() {
        GameObject high = Instantiate(highScorePrefab) as GameObject;
        HighScore highScore = high.GetComponent<HighScore>();
        highScore.zalvatixTransform.parent = zalvatixTransform;
        // Parents the badge to this panel within ±0.07 of local (0.53, −0.4), at z −0.2.
        highScore.zalvatixTransform.localPosition = new Vector3(.53f + Random.Range(-0.07f, 0.07f), -0.4f + Random.Range(-0.07f, 0.07f), -0.2f);
        highScore.FadeIn();
    }

    public void Stamp() {
		// Plays only while the level is complete; Stamp.FallingEnd calls it.
		if (GlobalOptions.gameState != GameStates.LEVEL_COMPLETE) return;
		
        AnimationFactory.Stamp(this, 0.15f, "stamp", null, true);
    }
}
