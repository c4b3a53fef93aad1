/*
 * Drives one byte or virus object: it registers itself with the shared Points counter, optionally
 * walks a waypoint list and plays its destruction effect when flagged. AntyController sets isBlow
 * on touch; the next unpaused Update then hides the object, plays particles and a randomized
 * sound, updates the kill counts in Points and destroys the object a second later.
 * Points.objectsOnLevel rises in Awake and falls when an object is blown, and once it reaches 0
 * with bCanDestroy false, any instance still present destroys itself.
 */
using UnityEngine;
using System.Collections.Generic; // for List parameter

public class BajtLive : MonoBehaviour {
	public int packedData = 0x602;
	public bool isBlow = false;
	public bool isLive = true;
	public bool isTrueVirus = false;
	public bool isVirus = false;

	public float liveParticle = 10.0f;
	public float speed = 10.0f; 

	public AudioClip[] soundDestroy;
	private Transform nextWaypoint;
	public List<Transform> Waypoints;
	private AudioSource soundSource;

	private ParticleSystem particle;
	private Renderer[] particleSparklesChildren;
	private LensFlare[] lensFlare;

	private Quaternion packetRotation;

	private Points points;
	public bool canMove = false;
	private bool isOn = true;
	public float volLow = 0.5f;
	public float volHigh = 1.5f;
	public float pitchLow = 0.75f;
    public float pitchHigh = 1.25f;

	void Awake()
	{
		particle = GetComponent<ParticleSystem>();
		particleSparklesChildren = GetComponentsInChildren<Renderer>();
		lensFlare = GetComponentsInChildren<LensFlare>();

		particle.startSpeed = liveParticle;

		points = FindObjectOfType<Points>();
		points.objectsOnLevel ++;

		points.bCanDestroy = true;
		soundSource = GetComponent<AudioSource>();
	}

	void Update () 
	{
		if (points.isPaused == false){

			if (canMove == true){
				moveOnPath();
			}
			
			if (isBlow == true && isLive == true){
				BajtOnOff(false);
				particle.Play();

				if(points.isSoundFX == true){
					soundSource.pitch = Random.Range(pitchLow, pitchHigh);
					float randVol = Random.Range(volLow, volHigh);
					int clipIndex = Random.Range(0, soundDestroy.Length);

					soundSource.PlayOneShot(soundDestroy[clipIndex], randVol);
				}

				// liveParticle / liveParticle is 1 for any nonzero value, so the object lingers
				// for one second while the effect plays.
				Destroy (gameObject, liveParticle / liveParticle);
				isLive = false;
				points.objectsOnLevel --;

				if (isVirus){
					points.countVirusKilled ++;
				}else if(isTrueVirus){
					points.countTrueVirusKilled ++;
				}else{
					points.countBitKilled ++;
				}
			}
		}
		if (points.objectsOnLevel == 0 && points.bCanDestroy == false){
			Destroy (gameObject);
		}
	}

	/// <summary>
	/// Pops the first waypoint. The list must be non-empty, and this must run before canMove is
	/// set, because moveOnPath reads nextWaypoint.
	/// </summary>
	public void getNextWaypoint()
	{
		nextWaypoint = Waypoints[0];
		Waypoints.RemoveAt(0);
	}

	private void BajtOnOff(bool onOff)
	{
		collider2D.enabled = onOff;
		
		foreach (LensFlare lens in lensFlare){
			lens.enabled = onOff;
		}
		foreach (Renderer r in particleSparklesChildren){
			// Renderers with these two names stay enabled while the rest are hidden.
			if (r.name != "ParticleJeden" && r.name != "ParticleZero"){
				r.enabled = onOff;
			}
		}
	}

	private void moveOnPath()
	{
		// A waypoint with x scale 0 hides the object and one with scale 1 shows it again, unless
		// the object has already been blown.
		if (nextWaypoint.localScale.x == 0){
			isOn = false;
			BajtOnOff(isOn);
		}
		if (nextWaypoint.localScale.x == 1 && isOn == false && isLive == true){
			isOn = true;
			BajtOnOff(isOn);
		}

		transform.localPosition = Vector3.MoveTowards (transform.localPosition, 
		                                          nextWaypoint.localPosition, speed * Time.deltaTime);

		// Within 0.1 units of the waypoint the object advances to the next one; after the last
		// waypoint it is destroyed without changing objectsOnLevel.
		if (Vector3.Distance(transform.localPosition, 
		                     nextWaypoint.localPosition) < 0.1f){
			if (Waypoints.Count > 0){
				getNextWaypoint();
			}else{
				Destroy (gameObject);
	        }
		}
	}
}
