/*
 * Stores English as the language if none is set, then waits 1.7 seconds, fades the splash out over
 * 0.4 seconds and loads Menu 0.6 seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Fade : MonoBehaviour
{
	public Image splash;
	string languageKey = "Language";

	void Awake ()
	{
		if (!PlayerPrefs.HasKey (languageKey)) {
			PlayerPrefs.SetString (languageKey, "EN");
		}
	}

	void Update ()
	{
		StartCoroutine (WaitBlink (1.7f));
	}

	IEnumerator WaitBlink (float t)
	{
		yield return new WaitForSeconds (t);
		splash.CrossFadeAlpha (0.0f, 0.4f, false);
		yield return new WaitForSeconds (0.6f);
		Application.LoadLevel ("Menu");
	}
}
