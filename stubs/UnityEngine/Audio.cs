// Stands in for Unity's audio: AudioSource, AudioListener and UnityEngine.Audio's AudioMixer. No sound is
// made; a source is playing for its clip's length in unscaled simulated time (or until stopped, when it
// loops), and a mixer keeps the values set on its exposed parameters.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool mute;
        bool playing;
        float startedAt, oneShotsUntil = -1f;

        public bool isPlaying => isActiveAndEnabled && (Time.unscaledTime < oneShotsUntil
            || playing && clip != null && (loop || Time.unscaledTime < startedAt + clip.length));

        public void Play()
        {
            if (!Playable()) return;
            playing = true;
            startedAt = Time.unscaledTime;
        }

        public void PlayOneShot(AudioClip clip)
        {
            if (clip == null || !Playable()) return;
            oneShotsUntil = Mathf.Max(oneShotsUntil, Time.unscaledTime + clip.length);
        }

        public void Stop()
        {
            playing = false;
            oneShotsUntil = -1f;
        }

        bool Playable()
        {
            if (isActiveAndEnabled) return true;
            Debug.LogWarning("AudioSource on " + name + " is disabled or inactive: nothing plays");
            return false;
        }
    }

    public class AudioListener : Behaviour
    {
        public static float volume = 1f;
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> values = new Dictionary<string, float>();
        public bool SetFloat(string name, float value) { values[name] = value; return true; }
        /// <summary>A parameter never set reads as 0 and gives false.</summary>
        public bool GetFloat(string name, out float value) => values.TryGetValue(name, out value);
    }
}
