/*
 * Runs the speed-up control at the bottom-left. While a finger is held in its touch zone during
 * PLAY, position.x is 1, a bonus of up to three seconds drains, and the peaces sprites fade to
 * show what is left. Pressing claims the finger from the other joysticks. state marks the press
 * and release edges as BEGIN_DOWN and BEGIN_UP before settling on DOWN or UP.
 */
using System;
using UnityEngine;

public class SpeedJoystick : Joystick, IReloadable {
    public tk2dSprite[] peaces;
    private float spriteWeight;
    private float currentTimeScaleBonus;
    public SpeedJoystickStates state;

    private int paddingX = 4;
    private int paddingY = 16;

    private Color color = Color.white;
    private float minAlpha = 0.2f;
    private float maxAlpha = 0.85f;
    private float timeScaleBonus = 3;

    /// <summary>
    /// Adds sec seconds to the bonus, capped at three, and redraws the gauge.
    /// </summary>
    public void AddTime(float sec) {
        currentTimeScaleBonus += sec;
        if (currentTimeScaleBonus > timeScaleBonus) {
            currentTimeScaleBonus = timeScaleBonus;
        }
        CountTouch();
    }

    void Start() {
        Camera camera = Cameras.GetGUICamera();
        Vector3 screenPoint = camera.ScreenToWorldPoint(new Vector3(paddingX, paddingY, 1));
        // Anchors the first piece 4 pixels right of and 16 above the screen's bottom-left corner.
        zalvatixTransform.position = new Vector3(screenPoint.x + peaces[0].renderer.bounds.extents.x, screenPoint.y + peaces[0].renderer.bounds.extents.y, screenPoint.z);

        float right = peaces[0].transform.position.x + peaces[0].renderer.bounds.extents.x;
        float top = peaces[peaces.Length - 1].transform.position.y + peaces[peaces.Length - 1].renderer.bounds.extents.y;
        screenPoint = camera.WorldToScreenPoint(new Vector3(right, top, 0));

        // In pixels, the touch zone runs from the screen origin to the first piece's right edge
        // and the last piece's top, plus twice the padding.
        touchZone = new Rect(0, 0, screenPoint.x + paddingX * 2, screenPoint.y + paddingY * 2);
        colorPeaces();
        spriteWeight = 1.0f / peaces.Length;
        currentTimeScaleBonus = timeScaleBonus;
    }



    private void colorPeaces() {
        color.a = maxAlpha;
        for (int i = 0; i < peaces.Length; i++) {
            peaces[i].color = color;
        }
    }

    void Update () {
        // Replaying or a win releases the finger; the check below then returns for any state other
        // than PLAY.
        if (GlobalOptions.gameState == GameStates.REPLAYING
            || GlobalOptions.gameState == GameStates.LEVEL_COMPLETE 
        ) {
            Restart();
        }

        if (GlobalOptions.gameState != GameStates.PLAY) {
            Restart();
            return;
        }

        // An empty bonus keeps the control released until AddTime or GameRestart refills it.
        if (currentTimeScaleBonus <= 0) {
            Restart();
            return;
        }

        int count = Input.touchCount;
        if (count == 0) {
            Restart();
            return;
        }

        // Touches outside the zone are ignored, and so is a touch that begins while a finger is
        // already held. Only the held finger's end or cancel releases it.
        for (int i = 0; i < count; i++) {
            Touch touch = Input.GetTouch(i);
            if (!touchZone.Contains(touch.position)) continue;
			
            switch (touch.phase) {
                case TouchPhase.Began:
                    if (currentFingerId == -1) {
                        position.x = 1;
                        currentFingerId = touch.fingerId;
						
                        foreach (Joystick c in Joystick.joysticks) {
                            if (c == this) {
                                continue;
                            }
                            // Passes the finger id to every other joystick, so any one holding it
                            // restarts.
                            c.latchedFinger = touch.fingerId;
                        }
                    }
                	break;
                case TouchPhase.Ended:
                case TouchPhase.Canceled:
                    if (currentFingerId == touch.fingerId) {
                        Restart();
                    }
                    break;
            }
        }

        // position.x stays 1 across frames until Restart clears it, so holding drains the bonus by
        // each frame's deltaTime.
        if (position.x == 1) {
            if (state == SpeedJoystickStates.UP || state == SpeedJoystickStates.BEGIN_UP) {
                state = SpeedJoystickStates.BEGIN_DOWN;
            } else {
                state = SpeedJoystickStates.DOWN;
            }
            currentTimeScaleBonus -= Time.deltaTime;
            CountTouch();
        }
    }

    private void CountTouch() {
        // Piece curr is drawn partly faded, those below it at full alpha and those above at
        // minAlpha. With 4 pieces and 1.2 of 3 seconds left, parts is 0.4 and curr is ceil(1.6) −
        // 1 = 1. Piece 0 is 0.85, piece 1 is 0.2 + 0.65 × 0.6 = 0.59, and pieces 2 and 3 are 0.2.
        float parts = currentTimeScaleBonus / timeScaleBonus;
        int curr = Mathf.CeilToInt(parts / spriteWeight) - 1;
        color.a = maxAlpha;
        for (int i = 0; i < peaces.Length; i++) {
            if (i == curr) {
                color.a = minAlpha + (maxAlpha - minAlpha) * ((parts - (i * spriteWeight)) / spriteWeight);
            }

            if (i == curr + 1) {
                color.a = minAlpha;
            }

            peaces[i].color = color;
        }
    }

    // IReloadable implementation

    public override void Restart() {
        // A release from a pressed state shows once as BEGIN_UP. Update calls Restart on idle
        // frames, so the next call turns it into UP.
        if (state == SpeedJoystickStates.DOWN || state == SpeedJoystickStates.BEGIN_DOWN) {
            state = SpeedJoystickStates.BEGIN_UP;
        } else {
            state = SpeedJoystickStates.UP;
        }
        currentFingerId = -1;
        position = Vector2.zero;
    }

    public void GameRestart() {
        Restart();
        // Forces UP without the BEGIN_UP edge and redraws every piece at full alpha.
        state = SpeedJoystickStates.UP;
        currentTimeScaleBonus = timeScaleBonus;
        colorPeaces();
    }
}
