using UnityEngine;

/// <summary>
/// 2D sound: one-shot effects and one looping background clip, both named by SoundTemplate rows.
/// The sources live on a hidden object made on first use. Nothing plays while the sound setting
/// is off.
/// </summary>
public static class SampleSound2D
{
    private static AudioSource sEffectSource;
    private static AudioSource sBackgroundSource;

    /// <summary>
    /// The sound setting, kept in PlayerPrefs (on by default). Switching it off stops the
    /// background; switching it on starts the last background again.
    /// </summary>
    public static bool IsSoundOpened
    {
        get { return PlayerPrefs.GetInt("SampleSound2D_SoundOpened", 1) == 1; }
        set
        {
            PlayerPrefs.SetInt("SampleSound2D_SoundOpened", value ? 1 : 0);
            if (!sBackgroundSource)
            {
                return;
            }
            if (!value)
            {
                sBackgroundSource.Stop();
            }
            else if (sBackgroundSource.clip && !sBackgroundSource.isPlaying)
            {
                sBackgroundSource.Play();
            }
        }
    }

    private static void CheckSources()
    {
        // Remade when missing, e.g. after the engine destroyed every object.
        if (!sEffectSource || !sBackgroundSource)
        {
            GameObject go = new GameObject("SampleSound2D");
            go.hideFlags = HideFlags.HideInHierarchy;
            Object.DontDestroyOnLoad(go);
            sEffectSource = go.AddComponent<AudioSource>();
            sBackgroundSource = go.AddComponent<AudioSource>();
            sBackgroundSource.loop = true;
        }
    }

    public static void PlayEffect(string key)
    {
        if (!IsSoundOpened)
        {
            return;
        }
        CheckSources();
        SoundTemplate t = SoundTemplate.Tem(key);
        sEffectSource.PlayOneShot(Resources.Load<AudioClip>(t.Clip), t.Volume);
    }

    /// <summary>
    /// Loops the clip of key at its table volume times volume, replacing the last background. While
    /// the sound is off the clip is only set, for IsSoundOpened to start later.
    /// </summary>
    public static void PlayBackground(string key, float volume, float pitch)
    {
        CheckSources();
        SoundTemplate t = SoundTemplate.Tem(key);
        sBackgroundSource.Stop();
        sBackgroundSource.clip = Resources.Load<AudioClip>(t.Clip);
        sBackgroundSource.volume = t.Volume * volume;
        sBackgroundSource.pitch = pitch;
        if (IsSoundOpened)
        {
            sBackgroundSource.Play();
        }
    }
}
