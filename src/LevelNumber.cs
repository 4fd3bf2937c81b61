/*
 * Shows the level number at scene start, bounces it and hides itself when the bounce ends. The
 * number is the part after 'L' in the level name plus one: a level named L4 splits into "" and "4"
 * and shows 5.
 */
using UnityEngine;

public class LevelNumber : Zalvatix {
    
    public static LevelNumber instance = null;

    void Start() {
        instance = this;

        string[] words = Application.loadedLevelName.Split(new char[]{'L'});
        
        SetText(string.Format("{0}", int.Parse(words[1]) + 1));
        PlayAnimation();
    }

    public void SetText(string text) {
        tk2dTextMesh tk2dText = GetComponent<tk2dTextMesh>();
        tk2dText.text = text;
        tk2dText.Commit();
    }

    public void PlayAnimation() {
        AnimationFactory.Bounce2(this, 1f, 0.3f, 1.5f, "bounce", "BounceFinished", true);
    }

    public void BounceFinished() {
        gameObject.active = false;
    }
}
