/*
 * Applies the stored language, English by default, to textes on every enable.
 */
using UnityEngine;

public class GetLanguage : MonoBehaviour
{
	public Textes textes;

	public void OnEnable ()
	{
		textes.ChangeLanguage (PlayerPrefs.GetString ("Language", "EN"));
	}
}
