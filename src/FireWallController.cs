/*
 * Runs one spawned firewall, counting timer down from fireWallLife with start, beep and shutdown
 * sounds and a countdown shown through the "Counter" particle material. At zero it stops emission,
 * disables its collider and destroys itself after three seconds. Its trigger marks viruses, and
 * bits too when killOnlyVirus is false, via BajtLive.isBlow. Nothing advances while
 * Points.isPaused is set.
 */
using UnityEngine;

public class FireWallController : MonoBehaviour
{
	public Color firewallColor;
	public float fireWallLife;
	public float timer;
	public bool killOnlyVirus = true;
	public AudioClip soundFirewallDown;
	public AudioClip soundFirewallBip;
	public AudioClip soundFirewallOn;
	AudioSource[] soundSource;
	bool bFirewall = true;
	public Material[] materials;
	ParticleSystem[] particlesSystem;
	ParticleSystem particleCounter;
	Points points;

	void Awake ()
	{
		points = FindObjectOfType (typeof(Points)) as Points;
		soundSource = GetComponents <AudioSource> ();
		// Particle systems are gathered only when the countdown or recolouring needs them.
		if (fireWallLife > 0 || !killOnlyVirus) {
			particlesSystem = GetComponentsInChildren<ParticleSystem> ();
		}
		if (fireWallLife > 0) {
			timer = fireWallLife;
			foreach (ParticleSystem p in particlesSystem) {
				if (p.name == "Counter") {
					particleCounter = p;
					particleCounter.enableEmission = false;
					break;
				}
			}
		}
		if (!killOnlyVirus) {
			foreach (ParticleSystem p in particlesSystem) {
				p.startColor = firewallColor;
			}
		}
	}

	void Update ()
	{
		if (!points.isPaused) {
			if (fireWallLife >= 0) {
				if (timer <= fireWallLife) {
					timer -= Time.deltaTime;
				}
				// bFirewall plays the start sound once; the second source is scheduled two seconds
				// later on the DSP clock.
				if (bFirewall && timer > 0) {
					if (points.isSoundFX) {
						soundSource [0].PlayOneShot (soundFirewallOn, 0.7f);
					}
					bFirewall = false;
					if (points.isSoundFX) {
						soundSource [1].PlayScheduled (AudioSettings.dspTime + 2);
					}
				}
				if (timer <= 9 && timer >= 0) {
					if (timer <= 5 && timer >= 0) {
						if (points.isSoundFX && !soundSource [0].isPlaying) {
							soundSource [0].clip = soundFirewallBip;
							soundSource [0].volume = 0.2f;
							soundSource [0].Play ();
						}
					}
					particleCounter.enableEmission = true; 
					// Index is floor(timer + 1): 3.4 seconds left picks materials[4], and timer 9
					// reaches index 10.
					particleCounter.renderer.material = materials [Mathf.FloorToInt (timer + 1)];
				}
				if (timer <= 0) {
					bFirewall = true;
					if (points.isSoundFX && !soundSource [0].isPlaying) {
						soundSource [1].Stop (); 
						soundSource [0].clip = soundFirewallDown;
						soundSource [0].volume = 0.7f;
						soundSource [0].Play ();
					}
					particleCounter.renderer.material = materials [0];
					particleCounter.enableEmission = false;
					foreach (ParticleSystem p in particlesSystem) {
						p.enableEmission = false;
					}
					collider2D.enabled = false;
					Destroy (gameObject, 3f);
				}
			}
		} else if (particleCounter != null) {
			particleCounter.enableEmission = false;
		}
	} 

	void OnTriggerEnter2D (Collider2D other)
	{
		if (killOnlyVirus) {
			if (other.tag == "Virus" || other.tag == "TrueVirus") {
				other.GetComponent<BajtLive> ().isBlow = true;
			}
		} else {
			if (other.tag == "Virus" || other.tag == "TrueVirus" || other.tag == "Bajt") {
				other.GetComponent<BajtLive> ().isBlow = true;
			}
		}
	}
}
