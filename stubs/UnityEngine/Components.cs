// Stand-in for the Unity engine's built-in components and assets (animation, audio, camera,
// light, GUI text, particles, mesh, material): they keep the state the scripts set and read, with
// no rendering or sound. Not the engine itself.
using System.Linq;

namespace UnityEngine
{
    public class Animation : Behaviour
    {
        string playing;

        /// <summary>Plays the named clip in place of the one before.</summary>
        public bool Play(string animation)
        {
            playing = animation;
            return true;
        }

        public void Stop(string name)
        {
            if (playing == name) playing = null;
        }

        public bool IsPlaying(string name) => playing == name;
    }

    /// <summary>A blank sound of that name.</summary>
    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    /// <summary>Notes in EngineHost.Sounds each clip that would sound.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        bool playing;

        public bool isPlaying => playing;

        public void Play()
        {
            playing = clip != null;
            Note(clip);
        }

        public void Stop() => playing = false;
        public void Pause() => playing = false;
        public void PlayOneShot(AudioClip clip, float volumeScale) => Note(clip);
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Note(clip);

        static void Note(AudioClip clip)
        {
            if (clip != null) EngineHost.Sounds.Add(clip.name);
        }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    /// <summary>An orthographic camera: screen points lie along its right and up axes.</summary>
    public class Camera : Behaviour
    {
        public Rect rect = new Rect(0, 0, 1, 1);
        public float orthographicSize = 5;

        /// <summary>The first enabled camera tagged MainCamera.</summary>
        public static Camera main =>
            EngineHost.Components<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera");

        /// <summary>The camera of the render step.</summary>
        public static Camera current { get; internal set; }

        float PixelsPerUnit => Screen.height * rect.height / (2 * orthographicSize);
        Vector3 Centre => new Vector3(Screen.width * (rect.x + rect.width / 2), Screen.height * (rect.y + rect.height / 2), 0);

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 d = position - transform.position;
            Quaternion r = transform.rotation;
            return Centre + new Vector3(Vector3.Dot(d, r * Vector3.right) * PixelsPerUnit, Vector3.Dot(d, r * Vector3.up) * PixelsPerUnit, Vector3.Dot(d, r * Vector3.forward));
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            Quaternion r = transform.rotation;
            Vector3 d = (position - Centre) / PixelsPerUnit;
            return new Ray(transform.position + r * Vector3.right * d.x + r * Vector3.up * d.y, r * Vector3.forward);
        }
    }

    public class Light : Behaviour { }

    public class GUIText : Behaviour
    {
        public string text = "";
    }

    /// <summary>Alive for its duration after its object comes alive, or while a child system is.</summary>
    public class ParticleSystem : Component
    {
        public float duration = 5;
        double started = double.NaN;

        internal override void OnActivate() => started = EngineHost.now;

        bool Emitting => EngineHost.now - started < duration;

        public bool IsAlive(bool withChildren) =>
            Emitting || withChildren && GetComponentsInChildren<ParticleSystem>().Any(p => p != this && p.Emitting);
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class ParticleSystemRenderer : Renderer
    {
        public Mesh mesh;
    }

    public class Mesh : Object
    {
        Vector3[] points = new Vector3[0];

        /// <summary>Getting returns a copy, as in the engine.</summary>
        public Vector3[] vertices
        {
            get => (Vector3[])points.Clone();
            set => points = (Vector3[])value.Clone();
        }

        internal override Object Copy()
        {
            var copy = (Mesh)base.Copy();
            copy.points = (Vector3[])points.Clone();
            return copy;
        }
    }

    public class Material : Object
    {
        public Material(string name) { this.name = name; }
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }
}
