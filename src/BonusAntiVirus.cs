/*
 * Keeps a per-mode stock of anti-virus charges, loaded from PlayerPrefs in Awake and saved in
 * OnDisable. Update grants charges from score thresholds on the shared Points object. When touched
 * is set, Update spends one charge to zero the virus counts and values there, with a particle wave
 * and sound. PrintCounterAntiVirus keeps the UI text and parent particle emission in step with the
 * count.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class BonusAntiVirus : MonoBehaviour
{
	public bool isOn; 
	public int countAntiVirus = 3;
	public bool touched;
	public Text counterAntiVirus;
	ParticleSystem particlesSystem;
	public ParticleSystem particlesSystemWave;
	public AudioClip soundVaccineOn;
	AudioSource soundSource;
	Points points;
	public bool isAddAntiVirus = true;
	string bonusAntiVirusKey = "BonusAntiVirus";
	string levelNameKey = "Mode";
	string levelName;

	void Awake ()
	{
		points = FindObjectOfType (typeof(Points)) as Points;
		soundSource = GetComponent<AudioSource> ();
		levelName = PlayerPrefs.GetString (levelNameKey, levelName);
		// The mode suffix gives each mode its own stored count, e.g. "BonusAntiVirus_Survival".
		bonusAntiVirusKey = bonusAntiVirusKey + levelName;
		countAntiVirus = PlayerPrefs.GetInt (bonusAntiVirusKey, 3);
		PrintCounterAntiVirus ();
	}

	void Update ()
	{
		if (points.nextAntiVirus <= points.nowPointsAntiVirus) {
			// Each grant raises the threshold by half, truncated: 100 becomes 150, then 225.
			points.nextAntiVirus = (int)(points.nextAntiVirus * 1.5f);
			points.nowPointsAntiVirus = 0; 
			countAntiVirus++; 
			PrintCounterAntiVirus ();
		}
		// One extra charge once bits minus both virus values reach the firewall threshold;
		// isAddAntiVirus stops it repeating.
		if (points.nextFireWall <= points.valueBit - points.valueVirus - points.valueTrueVirus && isAddAntiVirus) {
			isAddAntiVirus = false;
			countAntiVirus++;
			PrintCounterAntiVirus ();
		}
		if (touched) {
			if (countAntiVirus > 0 && isOn == false) {
				// A charge is spent only if some virus is counted; otherwise the touch is dropped.
				if (points.countVirus != 0 || points.countTrueVirus != 0) {
					particlesSystemWave.Play ();
					points.countVirus = 0;
					points.countTrueVirus = 0;
					points.valueVirus = 0;
					points.valueTrueVirus = 0; 
					countAntiVirus--;
					if (points.isSoundFX) {
						soundSource.PlayOneShot (soundVaccineOn, 1f);
					}
					PrintCounterAntiVirus ();
					isOn = false;
				}
			}
			touched = false;
		}
	}

	void fireON (bool on)
	{
		particlesSystem = GetComponentInParent<ParticleSystem> ();
		particlesSystem.enableEmission = on;
	}

	public void PrintCounterAntiVirus ()
	{
		counterAntiVirus.text = countAntiVirus.ToString ();
		if (countAntiVirus == 0) {
			counterAntiVirus.text = string.Empty;
			fireON (false);
		} else {
			fireON (true);
		}
	}

	void OnCollisionEnter2D (Collision2D coll)
	{
		print ("col: " + coll.gameObject.name);
	}

	void OnDisable ()
	{ 
		// Survival stores a fresh count of 3 to 5, since the int upper bound is exclusive.
		if (levelName == "_Survival") {
			countAntiVirus = UnityEngine.Random.Range (3, 6);
		}
		PlayerPrefs.SetInt (bonusAntiVirusKey, countAntiVirus);
		PlayerPrefs.Save ();
	}
}
