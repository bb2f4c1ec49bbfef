// Part of a plain stand-in for the Unity engine: rendering, animation, audio and scene components that hold their values and draw or play nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
    }
    public class MeshRenderer : Renderer { }
    public class ParticleSystemRenderer : Renderer { }
    public class TrailRenderer : Renderer { }
    public class MeshFilter : Component { }

    public class Camera : Behaviour { }

    public class Animator : Behaviour
    {
        [System.NonSerialized] readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        [System.NonSerialized] readonly HashSet<string> triggers = new HashSet<string>();
        [System.NonSerialized] readonly List<string> layers = new List<string> { "Base Layer" };
        [System.NonSerialized] readonly Dictionary<int, float> weights = new Dictionary<int, float>();

        public void SetTrigger(string name) => triggers.Add(name);
        public void SetInteger(string name, int value) => ints[name] = value;
        public int GetInteger(string name) => ints.TryGetValue(name, out var v) ? v : 0;
        // No controller here: a layer name gets the next index the first time it is asked for.
        public int GetLayerIndex(string layerName)
        {
            if (!layers.Contains(layerName)) layers.Add(layerName);
            return layers.IndexOf(layerName);
        }
        public void SetLayerWeight(int layerIndex, float weight) => weights[layerIndex] = weight;
        public float GetLayerWeight(int layerIndex) => weights.TryGetValue(layerIndex, out var w) ? w : layerIndex == 0 ? 1f : 0f;
    }

    public class ParticleSystem : Component
    {
        [System.NonSerialized] bool playing;
        public bool isPlaying => playing;
        public void Play() => Play(true);
        public void Play(bool withChildren) => Each(withChildren, p => p.playing = true);
        public void Stop() => Stop(true);
        public void Stop(bool withChildren) => Each(withChildren, p => p.playing = false);
        void Each(bool withChildren, System.Action<ParticleSystem> f)
        {
            if (!withChildren) { f(this); return; }
            foreach (var p in GetComponentsInChildren<ParticleSystem>(true)) f(p);
        }
    }

    public class Canvas : Behaviour
    {
        public float scaleFactor = 1f;
    }
    public class CanvasGroup : Component
    {
        public float alpha = 1f;
    }
    public class CanvasRenderer : Component { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;
        [System.NonSerialized] bool playing;
        // Nothing is heard: a played source counts as playing until stopped.
        public bool isPlaying => playing;
        public void Play() => playing = true;
        public void Stop() => playing = false;
        public void PlayOneShot(AudioClip clip) { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    // Records the name of the loaded scene; objects are not unloaded.
    public static class SceneManager
    {
        static Scene active = new Scene { name = "" };
        public static void LoadScene(string sceneName) => active = new Scene { name = sceneName };
        public static Scene GetActiveScene() => active;
        internal static void Reset() => active = new Scene { name = "" };
    }
}

namespace UnityStandardAssets.Utility
{
    public class FPSCounter : UnityEngine.MonoBehaviour { }
}
