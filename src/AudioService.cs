/*
 * Plays a sound by creating a temporary GameObject with an AudioSource that destroys itself once
 * the clip's length has passed. A nonzero delay instead starts a coroutine through
 * Facade.I.Application, because this class is not a component and cannot run one. That coroutine
 * waits and then replays the same clip with no delay.
 */
using System.Collections;
using UnityEngine;

public class AudioService : AbstractService
{
    public void SetVolume(float v)
    {
        AudioListener.volume = Mathf.Clamp01(v);
    }

    protected float playFX(AudioClip clip, float delay = 0f)
    {
        // Only an exact 0 plays inline; any other delay, however small, goes through the
        // coroutine.
        if (delay == 0f)
        {
            PlayClipAtPoint(clip, Vector3.zero, true);
        }
        else
        {
            Facade.I.Application.StartCoroutine(playFXDelay(clip, delay));
        }
        return 20f;
    }

    protected void PlayClipAtPoint(AudioClip clip, Vector3 position, bool twoD)
    {
        GameObject gameObject = new GameObject("TempAudioSource");
        gameObject.transform.position = position;
        AudioSource audioSource = gameObject.AddComponent<AudioSource>();
        if (twoD)
        {
            audioSource.spatialBlend = 0f;
        }
        audioSource.clip = clip;
        audioSource.Play();
        Object.Destroy(gameObject, clip.length);
    }

    public IEnumerator playFXDelay(AudioClip clip, float delay)
    {
        yield return new WaitForSeconds(delay);
        playFX(clip);
    }
}
