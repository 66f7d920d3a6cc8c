// Stand-in for Unity's audio: nothing is heard; an AudioSource prints what it plays ("[audio] <clip name>") and
// stays playing for the clip's length. AudioMixer keeps (and prints) its exposed parameters.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        public float length { get; private set; }

        AudioClip()
        {
        }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    public sealed class AudioSource : Behaviour, IEngineComponent
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;
        public bool mute;
        public bool playOnAwake = true;
        public float spatialBlend;
        public Audio.AudioMixerGroup outputAudioMixerGroup;
        float playingUntil = float.NegativeInfinity;

        void IEngineComponent.OnActivate()
        {
            if (playOnAwake && enabled && clip != null)
            {
                Play();
            }
        }

        public bool isPlaying
        {
            get { return enabled && (loop && playingUntil > float.NegativeInfinity || Time.unscaledTime < playingUntil); }
        }

        public void Play()
        {
            if (clip != null)
            {
                Debug.Log("[audio] " + clip.name);
                // Pitch is ignored: a clip plays for exactly its length, unlike Unity, where pitch
                // changes playback speed and so how long the clip lasts.
                playingUntil = Time.unscaledTime + clip.length;
            }
        }

        public void Stop()
        {
            playingUntil = float.NegativeInfinity;
        }

        public void PlayOneShot(AudioClip clip)
        {
            PlayOneShot(clip, 1f);
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (clip != null)
            {
                Debug.Log("[audio] " + clip.name);
                playingUntil = Mathf.Max(playingUntil, Time.unscaledTime + clip.length);
            }
        }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixerGroup : Object
    {
    }

    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> parameters = new Dictionary<string, float>();
        readonly List<AudioMixerGroup> groups = new List<AudioMixerGroup>();

        public bool SetFloat(string name, float value)
        {
            parameters[name] = value;
            Debug.Log("[mixer] " + name + " = " + value.ToString(System.Globalization.CultureInfo.InvariantCulture));
            // Any name is stored and gives true, unlike Unity, which returns false for a name the
            // mixer does not expose.
            return true;
        }

        // Groups are found by name, as a mixer asset names them; the host gives the mixer its groups.
        public AudioMixerGroup[] FindMatchingGroups(string subPath)
        {
            return groups.FindAll(g => g.name.Contains(subPath)).ToArray();
        }
    }
}
