// Stand-in for the Unity engine (not the engine itself): legacy animation clips that move and scale
// their object's transform, with events sent at their times. Only "" (the object itself) is a path.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode { Default, Once, Loop }

    public struct Keyframe
    {
        public float time, value;
        public Keyframe(float time, float value) { this.time = time; this.value = value; }
    }

    /// <summary>Linear between its keys, held before the first and after the last.</summary>
    public class AnimationCurve
    {
        public Keyframe[] keys;
        public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }

        /// <summary>
        /// Interpolates linearly between neighbouring keys, while Unity's AnimationCurve follows
        /// each key's tangents. For keys (0,0) and (1,10), time 0.25 gives 2.5 here. Unity gives
        /// about 1.56, using the zero tangents that Keyframe(time, value) sets.
        /// </summary>
        public float Evaluate(float time)
        {
            if (time <= keys[0].time) return keys[0].value;
            for (int i = 1; i < keys.Length; i++)
                if (time <= keys[i].time)
                {
                    Keyframe a = keys[i - 1], b = keys[i];
                    return a.value + (b.value - a.value) * (time - a.time) / (b.time - a.time);
                }
            return keys[keys.Length - 1].value;
        }
    }

    public class AnimationEvent
    {
        public float time;
        public string functionName;
    }

    public class AnimationClip : Object
    {
        public WrapMode wrapMode = WrapMode.Once;
        /// <summary>
        /// Curves are keyed by property name alone, so SetCurve ignores its path and type and every
        /// curve moves this object's own Transform. Unity uses the path and type to reach a child
        /// and a component.
        /// </summary>
        readonly Dictionary<string, AnimationCurve> curves = new Dictionary<string, AnimationCurve>();
        internal readonly List<AnimationEvent> events = new List<AnimationEvent>();

        /// <summary>propertyName: localPosition.x/y/z or localScale.x/y/z of the Transform.</summary>
        public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve) { curves[propertyName] = curve; }
        public void AddEvent(AnimationEvent evt) { events.Add(evt); }

        public float length
        {
            get
            {
                float end = 0;
                foreach (AnimationCurve c in curves.Values) end = Math.Max(end, c.keys[c.keys.Length - 1].time);
                return end;
            }
        }

        internal void Sample(Transform t, float time)
        {
            Vector3 p = t.localPosition, s = t.localScale;
            foreach (KeyValuePair<string, AnimationCurve> c in curves)
            {
                float v = c.Value.Evaluate(time);
                switch (c.Key)
                {
                    case "localPosition.x": p.x = v; break;
                    case "localPosition.y": p.y = v; break;
                    case "localPosition.z": p.z = v; break;
                    case "localScale.x": s.x = v; break;
                    case "localScale.y": s.y = v; break;
                    case "localScale.z": s.z = v; break;
                }
            }
            t.localPosition = p;
            t.localScale = s;
        }
    }

    /// <summary>Plays one clip at a time, sampled by the loop each frame in scaled time.</summary>
    public class Animation : Behaviour
    {
        Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
        public AnimationClip clip;
        AnimationClip playing;
        float time;

        public void AddClip(AnimationClip clip, string newName) { clips[newName] = clip; }
        public bool Play() { return Begin(clip); }
        public bool Play(string animation)
        {
            AnimationClip found;
            return clips.TryGetValue(animation, out found) && Begin(found);
        }
        public void Stop() { playing = null; }
        public bool isPlaying { get { return playing != null; } }

        bool Begin(AnimationClip c)
        {
            if (c == null) return false;
            playing = c;
            time = 0;
            return true;
        }

        internal override void Cloned() { clips = new Dictionary<string, AnimationClip>(clips); }

        /// <summary>A Once clip stops at its end with its last values set; a Loop clip starts over.</summary>
        internal void Advance(float deltaTime)
        {
            AnimationClip c = playing;
            if (c == null) return;
            float from = time, length = c.length;
            time += deltaTime;
            List<AnimationEvent> due = new List<AnimationEvent>();
            if (c.wrapMode == WrapMode.Loop && length > 0)
            {
                while (time > length)
                {
                    Passed(c, from, length, due);
                    time -= length;
                    from = 0;
                }
            }
            else if (time >= length)
            {
                time = length;
                playing = null;
            }
            Passed(c, from, time, due);
            c.Sample(transform, time);
            foreach (AnimationEvent e in due) gameObject.SendMessage(e.functionName);
        }

        static void Passed(AnimationClip c, float from, float to, List<AnimationEvent> due)
        {
            foreach (AnimationEvent e in c.events)
                if ((e.time > from || (from == 0 && e.time == 0)) && e.time <= to) due.Add(e);
        }
    }
}
