/*
 * Counts the score as time spent in PLAY while neither SpeedJoystick nor SwypeJoystick is active;
 * while one is active the text is dimmed and that time is not counted. getScore is hundredths of a
 * second, rounded up, plus bonus points. For example, 12.341 seconds with one star gives 1235 +
 * 300 = 1535.
 */
using UnityEngine;

public class Timer : Zalvatix, IReloadable {

    public static Timer instance = null;

    private float lastTime;
    private float score;
    private tk2dTextMesh textMesh;
    private Joystick speedJoystick;
    private Joystick touchJoystick;
    private int addedScore;
    
    private int padding = 7;

    void Start() {
        GameRestart();
        
        instance = this;

        Camera camera = Cameras.GetGUICamera();
        Vector3 screenPoint = camera.ScreenToWorldPoint(new Vector3(padding, Screen.height - padding, 1));
        zalvatixTransform.position = new Vector3(screenPoint.x, screenPoint.y - renderer.bounds.extents.y * 2, screenPoint.z);

        textMesh = GetComponent<tk2dTextMesh>();
        speedJoystick = FindObjectOfType(typeof(SpeedJoystick)) as Joystick;
        touchJoystick = FindObjectOfType(typeof(SwypeJoystick)) as Joystick;
    }

    void FixedUpdate() {
        if (GlobalOptions.gameState == GameStates.PLAY
            && (speedJoystick.position.x > 0 || touchJoystick.position.x != 0 || touchJoystick.position.y != 0)) {
            textMesh.color = new Color(1, 1, 1, 0.2f);
        } else {
            textMesh.color = new Color(1, 1, 1);
            if (GlobalOptions.gameState == GameStates.PLAY) {
                score += (Time.time - lastTime);
                textMesh.text = getScore().ToString();
            }
        }
		
		textMesh.Commit();
        // lastTime advances on every step, even when no time is added, so dimmed or non-PLAY time
        // is skipped rather than added later.
        lastTime = Time.time;
    }

    public void GameRestart() {
        score = 0;
        addedScore = 0;
        lastTime = Time.time;
    }

    public int getScore() {
        return Mathf.CeilToInt(score * 100) + addedScore;
    }

    public void addScore(int score) {
        addedScore += score;
        textMesh.text = getScore().ToString();
    }
}
