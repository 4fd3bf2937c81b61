// Stand-in for 2D Toolkit's tk2dSpriteCollectionData (a third-party Unity package, not part of this
// project): only the type, which src/tk2dRuntime names.
using UnityEngine;

/// <summary>
/// A sprite collection; nothing in the scripts reads its contents.
/// </summary>
public class tk2dSpriteCollectionData : UnityEngine.Object {
}
