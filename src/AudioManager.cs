/*
 * Owns the game's sound table and one audio mixer. On Awake it attaches an AudioSource to its own
 * GameObject for every Sound entry and copies that entry's settings onto it. The play and lookup
 * methods then find entries by clip reference or clip name and drive the stored source. The mute
 * helpers write fixed values to an exposed mixer parameter.
 */
using PlayFab.Internal;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Audio;

public class AudioManager : SingletonMonoBehaviour<AudioManager>
{
    [SerializeField]
    private Sound[] _sounds;

    [Space]
    [Header("Audio Mixers")]
    [SerializeField] private AudioMixer m_AudioMixer;

    public AudioMixer Audio
    {
        get { return m_AudioMixer; }
    }
    private void Awake()
    {
        // Each entry gets its own source, so several sounds can play at once; the Sound objects
        // keep these sources for the lookups below.
        for (int i = 0; i < _sounds.Length; i++)
        {
            _sounds[i].Source = gameObject.AddComponent<AudioSource>();
            _sounds[i].Source.playOnAwake = _sounds[i].PlayOnAwake;
            _sounds[i].Source.clip = _sounds[i].Clip;

            // Uses the first group whose path matches MixerGroupName; with no match the source
            // keeps its default output.
            if (m_AudioMixer.FindMatchingGroups(_sounds[i].MixerGroupName).Length > 0)
                _sounds[i].Source.outputAudioMixerGroup = m_AudioMixer.FindMatchingGroups(_sounds[i].MixerGroupName)[0];


            _sounds[i].Source.volume = _sounds[i].Volume;
            _sounds[i].Source.pitch = _sounds[i].Pitch;
            _sounds[i].Source.loop = _sounds[i].Loop;
        }

    }

    public void PlaySound(AudioClip clip)
    {
        // Array.Find scans in order and returns the first entry with this clip, so later
        // duplicates are never played from here.
        Sound s = Array.Find(_sounds, sound => sound.Clip == clip);
        if (s == null)
        {
            Debug.LogWarning("Sound :" + clip.name + " not found!");
            return;
        }
        s.Source.Play();
    }

    public void PlaySound(string name)
    {
        // Matching is on the clip asset's name and is exact and case-sensitive.
        Sound s = Array.Find(_sounds, sound => sound.Clip.name == name);
        if (s == null)
        {
            Debug.LogWarning("Sound :" + name + " not found!");
            return;
        }
        s.Source.Play();
    }

    public AudioSource GetAudioSourceByName(string name)
    {
        Sound s = Array.Find(_sounds, sound => sound.Clip.name == name);
        if (s == null)
        {
            Debug.LogWarning("Sound :" + name + " not found!");
            return null;
        }
        return s.Source;
    }

    public void SetMixerVolume(AudioMixer mixer, string expositParameterName, float volume =1.0f)
    {
        mixer.SetFloat(expositParameterName, volume);
    }

    public void SetMuteMixerVolume(AudioMixer mixer, string expositParameterName, bool isOn)
    {
        Debug.Log(mixer + ":Mixer -" + expositParameterName + ",  "+isOn + ":AudioIsOn");
        // Writes 0 when on and -80 when off, which for a mixer volume parameter in decibels means
        // full level versus effectively silent.
        if (isOn) mixer.SetFloat(expositParameterName, 0.0f);
        else mixer.SetFloat(expositParameterName, -80.0f);
    }
    public void SetMuteMixerVolume(string expositParameterName, bool isOn)
    {
        Debug.Log(m_AudioMixer + ":Mixer -" + expositParameterName + ",  " + isOn + ":AudioIsOn");
        if (isOn) m_AudioMixer.SetFloat(expositParameterName, 0.0f);
        else m_AudioMixer.SetFloat(expositParameterName, -80.0f);
    }
    /// <summary>
    /// If the first sound loops, its source keeps playing and the second sound never starts.
    /// </summary>
    private IEnumerator PlaySoundInQueue(string firstSoundName, string secondSoundName)
    {
        PlaySound(firstSoundName);
        // If the first name is not found, GetAudioSourceByName returns null and this predicate
        // throws on each poll.
        yield return new WaitUntil(()=> !GetAudioSourceByName(firstSoundName).isPlaying);
        PlaySound(secondSoundName);
    }
}
