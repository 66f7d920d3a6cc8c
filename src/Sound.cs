/*
 * Inspector-editable settings for one sound; AudioManager reads them in Awake and stores the
 * AudioSource it creates in Source. The Range attributes only bound the inspector sliders.
 */
using System;
using UnityEngine;
using UnityEngine.Audio;

[Serializable]
public class Sound
{
    [SerializeField]
    private AudioClip clip;
    [SerializeField]
    private string mixerGroupName;
    [SerializeField]
    private bool loop;
    [SerializeField]
    private bool playOnAwake;

    /// <summary>
    /// Private and without SerializeField, so it is not serialized; it stays empty until
    /// AudioManager assigns it.
    /// </summary>
    private AudioSource _source;

    [Range(0.0f, 1.0f)]
    [SerializeField] private float volume = 1f;
    [Range(0.1f, 3.0f)]
    [SerializeField] private float pitch = 1f;

    public string MixerGroupName { get { return mixerGroupName; } }

    public AudioClip Clip
    {
        get { return clip; }
    }

    public AudioSource Source
    {
        get { return _source; }
        set { _source = value; }
    }

    public float Volume
    {
        get { return volume; }
    }

    public float Pitch
    {
        get { return pitch; }
    }

    public bool Loop
    {
        get { return loop; }
    }

    public bool PlayOnAwake
    {
        get { return playOnAwake; }
    }
}
