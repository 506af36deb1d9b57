// Stand-in for Unity 4 rendering, audio, particles, animation and GUI.Button: plain objects that keep what they are told.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        /// <summary>
        /// Reading material returns the stored instance itself, unlike Unity, where reading
        /// renderer.material gives the renderer its own copy.
        /// </summary>
        public Material material { get; set; }
    }
    public class MeshRenderer : Renderer { }

    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();
        /// <summary>
        /// Any name yields a shader, made on first request and reused, unlike Unity, which returns
        /// null for a shader it cannot find.
        /// </summary>
        public static Shader Find(string name)
        {
            Shader s;
            if (!shaders.TryGetValue(name, out s)) shaders[name] = s = new Shader { name = name };
            return s;
        }
    }

    public class Material : Object
    {
        public Material(Shader shader) { this.shader = shader; }
        public Shader shader { get; set; }
        public Texture mainTexture { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class Texture : Object { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; Debug.Log("Audio: play " + (clip != null ? clip.name : "nothing") + (loop ? " (loop)" : "")); }
        public void Stop() { isPlaying = false; Debug.Log("Audio: stop " + (clip != null ? clip.name : "nothing")); }
        public void PlayOneShot(AudioClip clip, float volumeScale = 1f) { Debug.Log("Audio: play once " + (clip != null ? clip.name : "nothing")); }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; Debug.Log("Particles: play " + name); }
        public void Stop() { isPlaying = false; Debug.Log("Particles: stop " + name); }
    }

    public class AnimationEvent
    {
        public string functionName { get; set; }
    }

    public class AnimationClip : Object
    {
        readonly List<AnimationEvent> _events = new List<AnimationEvent>();
        public AnimationEvent[] events { get { return _events.ToArray(); } set { _events.Clear(); _events.AddRange(value); } }
        public void AddEvent(AnimationEvent evt) { _events.Add(evt); }
    }

    // Play sends each event's function name to this object at once; playAutomatically plays on the first frame after it is enabled.
    public class Animation : Behaviour
    {
        bool _pending;
        public AnimationClip clip { get; set; }
        public bool playAutomatically { get; set; } = true;

        public bool Play() { return Play(clip); }
        bool Play(AnimationClip played)
        {
            if (!gameObject.activeInHierarchy || played == null) return false;
            foreach (var e in played.events) SendMessage(e.functionName);
            return true;
        }
        void OnEnable() { _pending = playAutomatically; }
        void Update() { if (_pending) { _pending = false; Play(); } }
    }

    public static class GUI
    {
        // True when the finger went down inside the rect this frame (GUI y runs top-down).
        public static bool Button(Rect position, string text)
        {
            return Input.GetMouseButtonDown(0) && position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
        }
    }
}
