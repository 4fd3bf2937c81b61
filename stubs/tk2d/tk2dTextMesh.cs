// Stand-in for 2D Toolkit's tk2dTextMesh (a third-party Unity package, not part of this project):
// text and colour, and Commit, which here only records what was committed.
using UnityEngine;

/// <summary>
/// Text to show. Changes to text take effect on Commit; committedText is what a renderer would show.
/// </summary>
public class tk2dTextMesh : MonoBehaviour {
    public string text;
    public Color color = Color.white;
    public string committedText;

    public void Commit() {
        committedText = text;
    }
}
