// Part of a plain stand-in for the Unity engine: rendering, animation, audio and scene types; nothing is drawn, animated or heard.
using System.Collections.Generic;

namespace UnityEngine
{
    public class MeshRenderer : Component { }
    public class ParticleSystemRenderer : Component { }
    public class TrailRenderer : Component { }
    public class MeshFilter : Component { }

    public class Camera : Behaviour { }

    // Parameters set on it are not kept.
    public class Animator : Behaviour
    {
        [System.NonSerialized] readonly List<string> layers = new List<string> { "Base Layer" };

        public void SetTrigger(string name) { }
        public void SetInteger(string name, int value) { }
        // No controller here: a layer name gets the next index the first time it is asked for.
        public int GetLayerIndex(string layerName)
        {
            if (!layers.Contains(layerName)) layers.Add(layerName);
            return layers.IndexOf(layerName);
        }
        public void SetLayerWeight(int layerIndex, float weight) { }
    }

    public class ParticleSystem : Component
    {
        public void Play() { }
        public void Stop() { }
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
        // A played source counts as playing until stopped.
        public bool isPlaying => playing;
        public void Play() => playing = true;
        public void Stop() => playing = false;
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
        internal static void Reset() => LoadScene("");
    }
}

namespace UnityStandardAssets.Utility
{
    public class FPSCounter : UnityEngine.MonoBehaviour { }
}
