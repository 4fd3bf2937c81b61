using UnityEngine;

/// <summary>
/// Builds legacy clips on the target's Animation (added when missing) under the given name. When
/// functionName is not null, an event at the clip's end sends it to the target's GameObject; the clip
/// plays at once when play is true. Scales are taken relative to the localScale at build time.
/// </summary>
public static class AnimationFactory {

    /// <summary>
    /// localPosition from where it is to `to` in `time`.
    /// </summary>
    public static void FlyInXYZ(Zalvatix target, Vector3 to, float time, string name, string functionName, bool play) {
        Vector3 from = target.zalvatixTransform.localPosition;
        Create(target, "localPosition", new float[] { 0, time }, new Vector3[] { from, to }, false, name, functionName, play);
    }

    public static void FlyOutXYZ(Zalvatix target, Vector3 to, float time, string name, string functionName, bool play) {
        FlyInXYZ(target, to, time, name, functionName, play);
    }

    /// <summary>
    /// localScale jumps to scale times its size and shrinks back in `time`.
    /// </summary>
    public static void Bounce(Zalvatix target, float scale, float time, string name, string functionName, bool play) {
        Vector3 size = target.zalvatixTransform.localScale;
        Create(target, "localScale", new float[] { 0, time }, new Vector3[] { size * scale, size }, false, name, functionName, play);
    }

    /// <summary>
    /// localScale from `from` times its size to `to` times at half time, and back to its size at the end.
    /// </summary>
    public static void Bounce2(Zalvatix target, float time, float from, float to, string name, string functionName, bool play) {
        Vector3 size = target.zalvatixTransform.localScale;
        Create(target, "localScale", new float[] { 0, time / 2, time }, new Vector3[] { size * from, size * to, size }, false, name, functionName, play);
    }

    /// <summary>
    /// `count` pulses up to scale times its size and back, all within `time`.
    /// </summary>
    public static void Attention(Zalvatix target, float time, float scale, int count, string name, string functionName, bool play) {
        Vector3 size = target.zalvatixTransform.localScale;
        float pulse = time / count;
        float[] times = new float[count * 2 + 1];
        Vector3[] values = new Vector3[count * 2 + 1];
        for (int i = 0; i < count; i++) {
            times[i * 2] = pulse * i;
            values[i * 2] = size;
            times[i * 2 + 1] = pulse * i + pulse / 2;
            values[i * 2 + 1] = size * scale;
        }
        times[count * 2] = time;
        values[count * 2] = size;
        Create(target, "localScale", times, values, false, name, functionName, play);
    }

    /// <summary>
    /// One pulse up to scale times its size and back per `time`, looping.
    /// </summary>
    public static void AttentionLoop(Zalvatix target, float time, float scale, string name, string functionName, bool play) {
        Vector3 size = target.zalvatixTransform.localScale;
        Create(target, "localScale", new float[] { 0, time / 2, time }, new Vector3[] { size, size * scale, size }, true, name, functionName, play);
    }

    /// <summary>
    /// A short shake of localPosition.x around where it is.
    /// </summary>
    public static void Stamp(Zalvatix target, float time, string name, string functionName, bool play) {
        Vector3 at = target.zalvatixTransform.localPosition;
        Vector3 shift = new Vector3(0.03f, 0, 0);
        Create(target, "localPosition", new float[] { 0, time / 4, time / 2, time * 3 / 4, time },
               new Vector3[] { at, at + shift, at - shift, at + shift, at }, false, name, functionName, play);
    }

    /// <summary>
    /// One curve per axis of the Transform property through the given keys; the clip ends at the
    /// last key.
    /// </summary>
    private static void Create(Zalvatix target, string property, float[] times, Vector3[] values, bool loop,
                               string name, string functionName, bool play) {
        Animation animation = target.animation;
        if (animation == null) animation = target.gameObject.AddComponent<Animation>();

        AnimationClip clip = new AnimationClip();
        clip.wrapMode = loop ? WrapMode.Loop : WrapMode.Once;
        Keyframe[] x = new Keyframe[times.Length];
        Keyframe[] y = new Keyframe[times.Length];
        Keyframe[] z = new Keyframe[times.Length];
        for (int i = 0; i < times.Length; i++) {
            x[i] = new Keyframe(times[i], values[i].x);
            y[i] = new Keyframe(times[i], values[i].y);
            z[i] = new Keyframe(times[i], values[i].z);
        }
        clip.SetCurve("", typeof(Transform), property + ".x", new AnimationCurve(x));
        clip.SetCurve("", typeof(Transform), property + ".y", new AnimationCurve(y));
        clip.SetCurve("", typeof(Transform), property + ".z", new AnimationCurve(z));

        if (functionName != null) {
            AnimationEvent animationEvent = new AnimationEvent();
            animationEvent.time = times[times.Length - 1];
            animationEvent.functionName = functionName;
            clip.AddEvent(animationEvent);
        }

        animation.AddClip(clip, name);
        if (play) animation.Play(name);
    }
}
