/*
 * Builds and clears the level-select buttons. LoadMode makes numbered buttons for the stored mode,
 * enabling outside survival only levels up to the stored unlock number. Each click passes the
 * level string to AntyController.Lewels. UnloadMode destroys everything tagged LevelNr.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadLevel : MonoBehaviour
{
	public GameObject levelNrPrefab;
	public int maxLevel;
	public int maxLevelSurvive;
	string levelNameKey = "Mode";
	string levelUnlockStartKey = "Unlock";
	int levelUnlockStart = 1;

	public void UnloadMode ()
	{
		GameObject[] levels = GameObject.FindGameObjectsWithTag ("LevelNr");
		foreach (GameObject level in levels) {
			Destroy (level);
		}
	}

	public void LoadMode ()
	{
		int unlockLevel = PlayerPrefs.GetInt (levelUnlockStartKey, levelUnlockStart);
		string mode = PlayerPrefs.GetString (levelNameKey, "_Download");
		int maxLevelOnMap = 0;
		if (mode == "_Survival") {
			maxLevelOnMap = maxLevelSurvive;
		} else {
			maxLevelOnMap = maxLevel;
		}
		for (int i = 1; i <= maxLevelOnMap; ++i) {		
			// Pads to three digits: 7 gives "007".
			string strI = i.ToString ("###").PadLeft (3, '0');
			GameObject levelPrefab = Instantiate (levelNrPrefab) as GameObject;
			levelPrefab.transform.SetParent (gameObject.transform, false);
			levelPrefab.GetComponentInChildren <Text> ().text = strI;
			Button levelBtn = levelPrefab.GetComponent <Button> ();
			if (mode == "_Survival") {
				// Only the click string gets the suffix, e.g. "007s"; strI is declared per
				// iteration, so each listener keeps its own value.
				strI += "s";
				GameObject.Find ("Lock").SetActive (false);
			} else {
				levelBtn.enabled = false;
				if (i <= unlockLevel) {
					levelBtn.enabled = true;
					GameObject.Find ("Lock").SetActive (false);
				} 
			}
			levelBtn.onClick.AddListener (delegate {
				FindObjectOfType<AntyController> ().Lewels (strI);
			});
		}
	}
}
