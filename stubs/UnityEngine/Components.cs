// Stand-in for the Unity engine (not the engine itself): meshes, renderers, colliders, the camera,
// sound and particles, with only the members that the scripts call. Nothing is drawn or heard.
using System;

namespace UnityEngine
{
    /// <summary>Art is a blank placeholder: a mesh is only the size that the scene gives it.</summary>
    public class Mesh : Object
    {
        public Bounds bounds;
    }

    public class MeshFilter : Component
    {
        public Mesh mesh = new Mesh();

        /// <summary>The mesh bounds of an object, scaled, turned and placed in the world.</summary>
        internal static Bounds WorldBounds(GameObject go)
        {
            MeshFilter filter = go.GetComponent<MeshFilter>();
            Bounds b = filter != null ? filter.mesh.bounds : new Bounds();
            Transform t = go.transform;
            Vector3 s = t.lossyScale;
            Quaternion r = t.rotation;
            Vector3 e = Vector3.Scale(b.extents, new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
            Vector3 ax = r * new Vector3(e.x, 0, 0), ay = r * new Vector3(0, e.y, 0), az = r * new Vector3(0, 0, e.z);
            Vector3 extents = new Vector3(Math.Abs(ax.x) + Math.Abs(ay.x) + Math.Abs(az.x),
                                          Math.Abs(ax.y) + Math.Abs(ay.y) + Math.Abs(az.y),
                                          Math.Abs(ax.z) + Math.Abs(ay.z) + Math.Abs(az.z));
            return new Bounds(t.position + r * Vector3.Scale(b.center, s), extents * 2);
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Bounds bounds { get { return MeshFilter.WorldBounds(gameObject); } }
    }

    /// <summary>A trigger: the loop sends OnTriggerEnter when two enabled colliders begin to overlap.</summary>
    public class Collider : Component
    {
        public bool enabled = true;
        public Bounds bounds { get { return MeshFilter.WorldBounds(gameObject); } }
    }

    /// <summary>An orthographic camera looking along +z; screen z is the distance in front of it.</summary>
    public class Camera : Behaviour
    {
        public bool orthographic = true;
        public float orthographicSize = 5f;

        float pixelsPerUnit { get { return Screen.height / (2f * orthographicSize); } }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) * pixelsPerUnit + Screen.width / 2f, (p.y - c.y) * pixelsPerUnit + Screen.height / 2f, p.z - c.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - Screen.width / 2f) / pixelsPerUnit + c.x, (p.y - Screen.height / 2f) / pixelsPerUnit + c.y, c.z + p.z);
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Pause() { isPlaying = false; }
        public void Stop() { isPlaying = false; }
    }

    public class ParticleEmitter : Component
    {
        public bool enabled = true;
        public bool emit = true;
    }

    public static class Resources
    {
        /// <summary>Every resource the scripts load is a sound: a blank clip under that name.</summary>
        public static Object Load(string path) { return new AudioClip { name = path }; }
    }
}
