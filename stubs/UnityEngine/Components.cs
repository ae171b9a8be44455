// Part of the engine stand-in: built-in components (Camera, Animation, AudioSource, colliders, mesh parts) and Physics.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum CameraClearFlags { Skybox = 1, Color = 2, Depth = 3, Nothing = 4 }
    public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

    public sealed class Camera : Behaviour
    {
        public float depth { get; set; }
        public float fieldOfView { get; set; } = 60;
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        /// <summary>
        /// Unity returns the first enabled camera tagged "MainCamera". Here the first enabled
        /// camera is returned, whatever its tag.
        /// </summary>
        public static Camera main
        {
            get
            {
                foreach (Object o in Scene.Objects(typeof(Camera), false)) if (((Camera)o).enabled) return (Camera)o;
                return null;
            }
        }
        // no projection: one screen pixel is one world unit around the camera's position, looking along +z
        public Ray ScreenPointToRay(Vector3 position) =>
            new Ray(transform.position + new Vector3(position.x - Screen.width / 2f, position.y - Screen.height / 2f, 0), transform.rotation * Vector3.forward);
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            // This is a plain offset from the camera position with no rotation or projection,
            // unlike Unity's perspective mapping.
            Vector3 d = position - transform.position;
            return new Vector3(d.x + Screen.width / 2f, d.y + Screen.height / 2f, d.z);
        }
    }

    public sealed class AnimationState
    {
        internal float startTime = -1;
        public string name { get; internal set; }
        /// <summary>
        /// The length is fixed at one second for every clip, unlike Unity's real clip length.
        /// </summary>
        public float length => 1f;
        public float speed { get; set; } = 1f;
        public WrapMode wrapMode { get; set; }
    }

    // every clip name exists and plays for AnimationState.length seconds of game time (forever when it loops)
    public sealed class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        AnimationState current;
        public AnimationState this[string name]
        {
            get
            {
                if (!states.TryGetValue(name, out AnimationState s)) states[name] = s = new AnimationState { name = name };
                return s;
            }
        }
        public bool Play(string animation)
        {
            current = this[animation];
            current.startTime = Time.time;
            return true;
        }
        public void CrossFade(string animation) => Play(animation);
        public void Stop() => current = null;
        public bool isPlaying => current != null && IsPlaying(current.name);
        public bool IsPlaying(string name) => current != null && current.name == name &&
            (current.wrapMode == WrapMode.Loop || current.wrapMode == WrapMode.PingPong || Time.time - current.startTime < current.length / current.speed);
    }

    public sealed class AudioSource : Behaviour
    {
        float startTime;
        bool playing;
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool isPlaying => playing && clip != null && (loop || Time.time - startTime < clip.length / pitch);
        public void Play() { playing = true; startTime = Time.time; }
        public void Stop() => playing = false;
        /// <summary>
        /// This body is empty, so nothing plays and isPlaying is unaffected, while Unity plays the
        /// clip once over whatever is playing.
        /// </summary>
        public void PlayOneShot(AudioClip clip) { }
    }

    public sealed class AudioListener : Behaviour { }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }
    public sealed class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
    }

    public sealed class MeshFilter : Component
    {
        public Mesh mesh { get; set; }
    }
    public sealed class MeshRenderer : Component { }

    public class Physics
    {
        // there are no physics bodies to hit
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { hitInfo = default(RaycastHit); return false; }
    }
}
