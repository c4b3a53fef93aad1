/*
 * Copies this level's slider range and bit, virus and kill limits into the shared Points object in
 * Awake; -1 defaults pass through unchanged.
 */
using UnityEngine;

public class LevelVariable : MonoBehaviour
{
	Points points;
	public float minSliderValue;
	public float maxSliderValue = 1538;
	public int maxBits = -1;
	public int maxViruses = -1;
	public int maxBitKill = -1;

	// Use this for initialization
	void Awake ()
	{
		points = FindObjectOfType (typeof(Points)) as Points;
		points.maxSliderValue = maxSliderValue;
		points.minSliderValue = minSliderValue;
		points.maxBits = maxBits;
		points.maxViruses = maxViruses;
		points.maxBitKill = maxBitKill;
	}
}
