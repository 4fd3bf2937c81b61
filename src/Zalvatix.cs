using UnityEngine;

/// <summary>
/// Base script of the game's objects. zalvatixTransform is the object's Transform, cached on first
/// use rather than in Awake, so subclasses may declare their own Awake.
/// </summary>
public class Zalvatix : MonoBehaviour {

    private Transform _zalvatixTransform;

    public Transform zalvatixTransform {
        get {
            if (_zalvatixTransform == null) _zalvatixTransform = transform;
            return _zalvatixTransform;
        }
    }
}
