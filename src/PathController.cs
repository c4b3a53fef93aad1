/*
 * Spawns moving objects along this object's waypoint children. While Points is unpaused, Update
 * advances a timer and every timeToSpawn seconds, unless stopSpawn is set, creates a bit, virus or
 * true virus. It counts the new object on Points, and GetPathWays hands it the tagged waypoints
 * and current speed. A nonzero timeIncrement raises speed and shortens the interval over time.
 */
using UnityEngine;

public class PathController : MonoBehaviour
{
	BajtLive bajtLive;
	Points points;
	Transform[] waypoints;
	public float startSpawn = -3;
	public float timeToSpawn = 3;
	public float speed = 5;
	public Rigidbody2D 	bajtPrefab;
	public Rigidbody2D 	virusPrefab;
	public Rigidbody2D 	trueVirusPrefab;
	public int percentVirus = 1;
	public int precentTrueVirus = 50;
	public bool canSpawn;
	public bool stopSpawn;
	public bool randomSpawn;
	public float timer;
	public float timeIncrement;
	float timerInc;
	Rigidbody2D clone;

	void Awake ()
	{
		waypoints = gameObject.GetComponentsInChildren <Transform> (); 
		points = FindObjectOfType (typeof(Points)) as Points;
		// A negative start delays the first spawn by up to -startSpawn seconds.
		timer = Random.Range (startSpawn, -0.1f);
		points.bStopSpawn = false;
	}

	void Update ()
	{
		if (!points.isPaused) {
			timer += Time.deltaTime;
			if (timer >= timeToSpawn) {
				timer = 0;
				if (randomSpawn) {
					timer = Random.Range (-timeToSpawn, 0);
				}	
				if (!stopSpawn) {
					canSpawn = true;
				}
			} 
			if (timeIncrement != 0) {
				timerInc += Time.deltaTime;
				if (timerInc > timeIncrement) {
					timerInc = 0;
					speed += Time.deltaTime;
					timeToSpawn -= Time.deltaTime/10;
				}
			}

			if (canSpawn == true) {
				canSpawn = false;
				// Integer Random.Range excludes 100, so rolls are 1 to 99: percentVirus 1 is about
				// a 1 in 99 chance, and precentTrueVirus 50 makes about half of those true
				// viruses.
				if (Random.Range (1, 100) <= percentVirus) {
					if (Random.Range (1, 100) <= precentTrueVirus) {
						clone = Instantiate (trueVirusPrefab) as Rigidbody2D ;
						points.countVirusAwake += 1;
					} else {
						clone = Instantiate (virusPrefab) as Rigidbody2D ;
						points.countVirusAwake += 1;
					}
				} else {						
					clone = Instantiate (bajtPrefab) as Rigidbody2D ; 
					points.coundBitAwake++;
				}
				clone.transform.parent = transform;
				// GetComponentsInChildren includes this object itself at index 0, so index 1 is
				// the first child.
				clone.transform.position = waypoints [1].position; 

				bajtLive = clone.GetComponentInChildren<BajtLive> ();
				GetPathWays ();
			} 
		}
	} 

	void GetPathWays ()
	{

		foreach (Transform t in waypoints) { 
			if (t.tag == "WayPoint") {
				bajtLive.Waypoints.Add (t);
			} 
		}  
		bajtLive.canMove = true;
		bajtLive.getNextWaypoint ();
		bajtLive.speed = speed;
	} 
}
