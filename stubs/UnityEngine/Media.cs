// A stand-in for the Unity engine, written for this project's scripts: renderers, materials,
// lights, cameras, sound and immediate-mode GUI, as state only. Nothing is drawn or heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        [NonSerialized] Material own;
        public Material sharedMaterial { get; set; }

        /// <summary>The first read gives this renderer its own copy; later reads the same copy.</summary>
        public Material material
        {
            get
            {
                if (own == null || own != sharedMaterial) sharedMaterial = own = new Material(sharedMaterial);
                return own;
            }
            set => sharedMaterial = value;
        }
    }

    public class MeshRenderer : Renderer { }

    public class Material : Object
    {
        public Color color = Color.white;
        int queue = -1;
        Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        HashSet<string> keywords = new HashSet<string>();

        public Material() { }

        public Material(Material source)
        {
            name = source.name;
            color = source.color;
            queue = source.queue;
            offsets = new Dictionary<string, Vector2>(source.offsets);
            keywords = new HashSet<string>(source.keywords);
        }

        /// <summary>Unset or -1 reads as the shader's queue, 2000.</summary>
        public int renderQueue { get => queue < 0 ? 2000 : queue; set => queue = value; }

        public void SetTextureOffset(string name, Vector2 value) => offsets[name] = value;
        public Vector2 GetTextureOffset(string name) => offsets.TryGetValue(name, out Vector2 v) ? v : default;
        public void EnableKeyword(string keyword) => keywords.Add(keyword);
        public void DisableKeyword(string keyword) => keywords.Remove(keyword);
        public bool IsKeywordEnabled(string keyword) => keywords.Contains(keyword);
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    public class Camera : Behaviour
    {
        /// <summary>The camera now rendering; null outside rendering.</summary>
        public static Camera current { get; internal set; }
    }

    public class Projector : Behaviour
    {
        public Material material { get; set; }
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, length = lengthSamples / (float)frequency };
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        [NonSerialized] bool playing;
        [NonSerialized] float startedAt;

        public void Play() { playing = true; startedAt = Time.time; }
        public void Stop() => playing = false;

        /// <summary>From Play until the clip's length has passed, or Stop.</summary>
        public bool isPlaying => clip != null && playing && Time.time - startedAt < clip.length;
    }

    public static class GUI
    {
        /// <summary>Host side: the labels drawn in the last frame.</summary>
        public static readonly List<string> labels = new List<string>();

        public static void Label(Rect position, string text, GUIStyle style) => labels.Add(text);
    }

    public class GUIStyle
    {
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    public class GUIStyleState
    {
        public Color textColor;
    }
}
