// Stand-in for 2D Toolkit's tk2dSprite (a third-party Unity package, not part of this project):
// only the tint colour that the scripts set and read.
using UnityEngine;

/// <summary>
/// A sprite's tint; there is no drawing, so the colour is only kept.
/// </summary>
public class tk2dSprite : MonoBehaviour {
    public Color color = Color.white;
}
