using UnityEngine;

/// <summary>
/// Store new location background on map
/// </summary>
public class LocationBacground : MonoBehaviour
{
	public float xMin;
	public float xMax;
	public float yMin;
	public float yMax;

	public void NewLocation ()
	{
		// z stays at 1. Float Range includes both bounds.
		Vector3 pos = new Vector3 (Random.Range (xMin, xMax), Random.Range (yMin, yMax), 1);
		transform.position = pos;
	}
}
