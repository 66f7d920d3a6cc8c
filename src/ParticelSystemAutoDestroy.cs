/*
 * On start, plays one randomly chosen sfx clip through the attached AudioSource. Each frame it can
 * step the particle system with unscaled time, and it destroys the object once no particles remain
 * alive.
 */
using UnityEngine;

public class ParticelSystemAutoDestroy : MonoBehaviour {
		ParticleSystem ps;
		public AudioClip[] sfx;
		public bool animateWhenPaused;

		// Use this for initialization
		public void Start () {
				ps = GetComponent<ParticleSystem>();
				if ( sfx.Length > 0 ) {
						AudioSource audio = GetComponent<AudioSource>();
						audio.clip = sfx[ Random.Range(0, sfx.Length) ];
						audio.Play();
				}
		}
		
		// Update is called once per frame
		public void Update () {
				if ( animateWhenPaused ) {
						ps.Simulate(Time.unscaledDeltaTime, true, false);
				}
				if ( ps && ! ps.IsAlive() )
						Destroy(gameObject);
		}
}
