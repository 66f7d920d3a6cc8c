/*
 * Plays one-shot UI sound effects through the required AudioSource. Clips are loaded from
 * Resources in Start, and SetEnabled switches the AudioSource component on or off. Each Play
 * method checks that flag first, so disabling mutes every effect without unloading the clips.
 */
using UnityEngine;
using PlayFab.Internal;

[RequireComponent(typeof(AudioSource))]
public class SoundManager : MonoBehaviour {

	AudioClip clickClip;
	AudioClip errorClip;
	AudioClip backClip;
	AudioClip releaseClip;
	AudioClip purchaseClip;
	AudioClip transitionClip;

	// Use this for initialization
	void Start () {
		// Names are paths under a Resources folder. The as-cast leaves the field null if the asset
		// is absent or is not an AudioClip.
		clickClip  	   = Resources.Load ("mouse_left_click") as AudioClip;
		errorClip  	   = Resources.Load ("error") as AudioClip;
		backClip   	   = Resources.Load ("ui_button_back") as AudioClip;
		releaseClip	   = Resources.Load ("ui_button_release") as AudioClip;
		purchaseClip   = Resources.Load ("sfx_asset_buy") as AudioClip;
		transitionClip = Resources.Load ("sfx_transition") as AudioClip;
	}

	public void SetEnabled(bool enabled) {
		this.GetComponent<AudioSource> ().enabled = enabled;
	}

	public void PlayClickSound() {
		if (this.GetComponent<AudioSource> ().enabled) {
			// PlayOneShot layers the clip over whatever the source is already playing instead of
			// replacing it.
			this.GetComponent<AudioSource> ().PlayOneShot (clickClip);
		}
	}

	public void PlayErrorSound() {
		if (this.GetComponent<AudioSource> ().enabled) {
			this.GetComponent<AudioSource> ().PlayOneShot (errorClip);
		}
	}

	public void PlayBackSound() {
		if (this.GetComponent<AudioSource> ().enabled) {
			this.GetComponent<AudioSource> ().PlayOneShot (backClip);
		}
	}

	public void PlayRelease() {
		if (this.GetComponent<AudioSource> ().enabled) {
			this.GetComponent<AudioSource> ().PlayOneShot (releaseClip);
		}
	}

	public void PlayPurchase() {
		if (this.GetComponent<AudioSource> ().enabled) {
			this.GetComponent<AudioSource> ().PlayOneShot (purchaseClip);
		}
	}

	public void PlayTransition() {
		if (this.GetComponent<AudioSource> ().enabled) {
			this.GetComponent<AudioSource> ().PlayOneShot (transitionClip);
		}
	}
}
