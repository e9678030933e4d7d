// Stand-in for Unity's audio, light, particles, animation, rendering settings, immediate GUI and
// analytics: plain recorders of what the scripts ask for; nothing plays or draws. Not the engine.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length;

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    public class AudioSource : Behaviour
    {
        public readonly List<AudioClip> played = new List<AudioClip>();
        float playingUntil;
        public bool isPlaying { get { return Time.time < playingUntil; } }
        public void Stop() { playingUntil = 0; }

        public void PlayOneShot(AudioClip clip)
        {
            played.Add(clip);
            // A null clip is still added to played and leaves isPlaying as it was; Unity's
            // PlayOneShot logs an error for a null clip.
            if (clip) playingUntil = Time.time + clip.length;
        }
    }

    public class Sprite : Object
    {
    }

    public class Font : Object
    {
        public Font(string name) { this.name = name; }
    }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class Light : Behaviour
    {
        public float intensity = 1f;
    }

    public class ParticleSystem : Component
    {
        public int emitted;
        public void Emit(int count) { emitted += count; }
    }

    public class Animator : Behaviour
    {
        public string playing;
        public readonly Dictionary<string, int> integers = new Dictionary<string, int>();
        public void Play(string stateName) { playing = stateName; }
        public void SetInteger(string name, int value) { integers[name] = value; }
    }

    public class TextMesh : Component
    {
        public string text = string.Empty;
        public int fontSize;
    }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
    }

    public class Projector : Behaviour
    {
        public Material material = new Material();
    }

    public static class RenderSettings
    {
        public static float fogDensity;
    }

    public static class QualitySettings
    {
        /// <summary>
        /// Starts at level 3 whatever the project holds; Unity starts at the level set for the
        /// platform.
        /// </summary>
        static int level = 3;
        public static int GetQualityLevel() { return level; }
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = index; }
    }

    public static class GUI
    {
        public static void Box(Rect position, string text) { }
        public static bool Button(Rect position, string text) { return Engine.guiPress == text; }
    }
}

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            string data = string.Empty;
            foreach (KeyValuePair<string, object> pair in eventData) data += " " + pair.Key + "=" + pair.Value;
            Debug.Log("Analytics event " + customEventName + ":" + data);
        }
    }
}
