/*
 * Keeps a per-mode stock of firewall charges in PlayerPrefs, loaded in Awake and saved in
 * OnDisable. Update grants a charge when the shared Points firewall score reaches its threshold.
 * On touch it spawns the firewall prefab if a charge remains and none is active. isOn and timer
 * block another spawn until fireWallLife seconds pass.
 */
using System;
using UnityEngine;
using UnityEngine.UI; 

public class BonusFireWall : MonoBehaviour
{
	public bool isOn; 
	public int countFireWalls = 3;
	public bool touched;
	public Text counterFireWall;
	ParticleSystem particlesSystem;
	public float timer;
	public float fireWallLife = 13;
	public Rigidbody2D fireWallPrefab;
	Rigidbody2D clone;
	Points points;
	string bonusFireWallKey = "BonusFireWall";
	string levelNameKey = "Mode";
	string levelName;

	void Awake ()
	{
		points = FindObjectOfType (typeof(Points)) as Points;
		levelName = PlayerPrefs.GetString (levelNameKey, levelName);
		bonusFireWallKey = bonusFireWallKey + levelName;
		countFireWalls = PlayerPrefs.GetInt (bonusFireWallKey, 3);
		PrintCounterFireWall ();
	}

	void Update ()
	{
		if (points.nextFireWall <= points.nowPointsFireWall) {
			points.nextFireWall = (int)(points.nextFireWall * 1.5f);
			points.nowPointsFireWall = 0;
			countFireWalls++;
			PrintCounterFireWall ();
		}
		// The timer runs only while a firewall is active; past fireWallLife (13 by default) isOn
		// clears and the timer resets, allowing the next spawn.
		if (timer <= fireWallLife && isOn == true) {
			timer += Time.deltaTime;
		} else {
			isOn = false;
			timer = 0;
		}
		if (touched) {
			if (countFireWalls > 0 && isOn == false) {
				clone = Instantiate (fireWallPrefab) as Rigidbody2D;
				countFireWalls--;
				isOn = true;
				PrintCounterFireWall ();
			}
			touched = false;
		}
	}

	void fireON (bool on)
	{
		particlesSystem = GetComponentInParent<ParticleSystem> ();
		particlesSystem.enableEmission = on;
	}

	public void PrintCounterFireWall ()
	{
		counterFireWall.text = countFireWalls.ToString ();
		if (countFireWalls == 0) {
			counterFireWall.text = string.Empty;
			fireON (false);
		} else {
			fireON (true);
		}
	}

	void OnDisable ()
	{
		if (levelName == "_Survival") {
			// Survival stores a fresh random 3 to 5 instead of what remains.
			countFireWalls = UnityEngine.Random.Range (3, 6);
		} 
		PlayerPrefs.SetInt (bonusFireWallKey, countFireWalls);
		PlayerPrefs.Save ();
	}
}
