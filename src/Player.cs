/*
 * Moves the player forward along z and steers it sideways from the swipe joystick, keeping it
 * inside a circle the size of the pipe. Holding the speed joystick to the right drops
 * Time.timeScale to 0.15 and shows the slow-motion plane. Releasing it raises the time scale by
 * 0.1 each frame until it is back at 1. A trigger contact either goes to the enemy or ends the
 * game, and passing GlobalOptions.zMax completes the level. Pause saves the time scale for UnPause
 * to restore, and Replay resets the player, the background and the loader.
 */
using UnityEngine;

public class Player : Zalvatix {
	public static Player instance = null;

	public TimeScalePlane timeScalePrefab;
	private float currentTimeScale;
	private TimeScalePlane _timeScale;
	public TimeScalePlane timeScale {
		// The plane is created on first access and placed one unit forward under the Gui, tinted
		// with curAlpha alpha. Resize runs only at creation.
		get {
			if(_timeScale == null)
			{
				_timeScale = Instantiate(timeScalePrefab) as TimeScalePlane;
				_timeScale.zalvatixTransform.parent = Gui.instance.zalvatixTransform;
				_timeScale.zalvatixTransform.localPosition = Vector3.forward;

				tk2dSprite sprite = _timeScale.GetComponent<tk2dSprite>();
				sprite.color = new Color(1.0f, 1.0f, 1.0f, curAlpha);
				_timeScale.Resize();
			}

			return _timeScale;
		}
	}

	private SwypeJoystick _touchJoystick;
	private SwypeJoystick touchJoystick {
		get {
			if(_touchJoystick == null)
			{
				_touchJoystick = FindObjectOfType(typeof(SwypeJoystick)) as SwypeJoystick;
			}
			return _touchJoystick;
		}
	}
	private SpeedJoystick _speedJoystick;
	private SpeedJoystick speedJoystick {
		get {
			if(_speedJoystick == null)
			{
				_speedJoystick = FindObjectOfType(typeof(SpeedJoystick)) as SpeedJoystick;
			}
			return _speedJoystick;
		}
	}
	private float speed;

	private float touchSpeed = 2.0f;

	private float pipeRadius = 2.0f;
	private float moveRadius;
	private float colliderRadius;

	private Rect touchZone;

	private float minSpeed = 2.0f;
	private float maxSpeed = 4.0f;
	private float timeScaleChangeInterval = 0.1f;
	
	private float curAlpha = 0.6f;

	private void Start() {
		instance = this;

		speed = minSpeed;

		colliderRadius = zalvatixTransform.collider.bounds.size.x / 2;
		// The collider is kept fully inside the pipe: a collider 0.5 wide gives 2 - 0.25 = 1.75.
		moveRadius = pipeRadius - colliderRadius;

		GlobalOptions.pause = false;
	}

	private void Update() {
		if(speedJoystick.position.x > 0 ) {
			timeScale.ScaleIn();
			Time.timeScale = 0.15f;
		}
		else{
			Time.timeScale += timeScaleChangeInterval;
			timeScale.ScaleOut();
			if(Time.timeScale > 1.0f)
				Time.timeScale = 1.0f;
		}

		// The time-scale handling above runs in every state, so slow motion still eases back after
		// the game stops.
		if(GlobalOptions.gameState != GameStates.PLAY) return;

		// Speed grows linearly with depth: with zMax 100 and z 50, speed is 2 + 50 * 2 / 100 = 3.
		speed = minSpeed + zalvatixTransform.position.z * (maxSpeed - minSpeed) / GlobalOptions.zMax;

		float moveByX = touchSpeed * touchJoystick.position.x;
		float moveByY = touchSpeed * touchJoystick.position.y;

		// Dividing by the time scale keeps steering at real-time speed during slow motion, except
		// in the BEGIN_DOWN state.
		zalvatixTransform.Translate(new Vector3(moveByX, moveByY, 0) * Time.deltaTime / (speedJoystick.state == SpeedJoystickStates.BEGIN_DOWN ? 1.0f : Time.timeScale));
		zalvatixTransform.Translate(new Vector3(0, 0, speed) * Time.deltaTime);

		if(zalvatixTransform.position.z > GlobalOptions.zMax)	{
			GlobalOptions.gameState = GameStates.LEVEL_COMPLETE;
			LevelComplete();
		}
		else {
			if(Mathf.Sqrt(Mathf.Pow(zalvatixTransform.position.x, 2) + Mathf.Pow(zalvatixTransform.position.y, 2)) > moveRadius)
			{
				// Atan only returns angles between -90 and 90 degrees, so the two lines below take
				// their signs from x and y to put the player back on the edge in the same
				// direction.
				float alpha = Mathf.Atan(zalvatixTransform.position.y / zalvatixTransform.position.x);
				float x = zalvatixTransform.position.x > 0 ? Mathf.Abs(moveRadius * Mathf.Cos(alpha)) : -Mathf.Abs(moveRadius * Mathf.Cos(alpha));
				float y = zalvatixTransform.position.y > 0 ? Mathf.Abs(moveRadius * Mathf.Sin(alpha)) : -Mathf.Abs(moveRadius * Mathf.Sin(alpha));
				zalvatixTransform.position = new Vector3(x, y, zalvatixTransform.position.z);
			}
		}
	}

	private void OnTriggerEnter(Collider other) {
		if(GlobalOptions.gameState != GameStates.PLAY) return;

		EnemyBase enemy = other.gameObject.GetComponent<EnemyBase>();
		if(enemy != null){
			enemy.OnHit(this.collider);
		}
		else{
			OnHit(other);
		}
	}

	public void OnHit(Collider other) {
		// Disabling the collider stops further triggers, and the background is unparented so it
		// stays put while the player shakes.
		collider.enabled = false;

		Background background = FindObjectOfType(typeof(Background)) as Background;
		background.zalvatixTransform.parent = null;

		GlobalOptions.gameState = GameStates.GAME_OVER;
		PlayerShaker.instance.Shake();
		Time.timeScale = 1.0f;
	}

	public void GameOver() {
		Gui.instance.gameOver();
		currentTimeScale = Time.timeScale;
	}

	public void LevelComplete() {
		Gui.instance.levelFinished();
		GlobalOptions.gameState = GameStates.LEVEL_COMPLETE;
		Pause();
	}

	public void Pause() {
		GlobalOptions.pause = true;
		Gui.instance.showGuiBackground(true);
		SparksSpawner.instance.Enable(false);
		// The GUI runs at normal speed while paused; the saved value lets UnPause return to slow
		// motion if it was active.
		currentTimeScale = Time.timeScale;
		Time.timeScale = 1.0f;
	}

	public void UnPause() {
		GlobalOptions.pause = false;
		Gui.instance.showGuiBackground(false);
		SparksSpawner.instance.Enable(true);
		Time.timeScale = currentTimeScale;
		GlobalOptions.gameState = GameStates.PLAY;
	}

	public void Replay() {
		GlobalOptions.pause = false;
		
		collider.enabled = true;
		timeScale.gameObject.active = false;

		Background background = FindObjectOfType(typeof(Background)) as Background;
		// The background is attached to the player again, at GlobalOptions.far ahead, undoing the
		// detach in OnHit.
		background.zalvatixTransform.parent = zalvatixTransform;
		background.zalvatixTransform.localPosition = new Vector3(0, 0, GlobalOptions.far);
		background.zalvatixTransform.localRotation = Quaternion.Euler(Vector3.zero);

		zalvatixTransform.position = Vector3.zero;
		zalvatixTransform.rotation = Quaternion.Euler(Vector3.zero);
		zalvatixTransform.parent = null;
		zalvatixTransform.localScale = new Vector3(1, 1, 1);

		PlayerLoader.instance.Restart();
		Gui.instance.showGuiBackground(false);
	}
}
