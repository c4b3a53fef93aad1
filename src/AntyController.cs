/*
 * Handles touch input during play and the menu's button actions. In Awake it finds the shared
 * Points, bonus and AdMob objects, syncs the sound and music toggles from PlayerPrefs and, when a
 * Points object is present, requests ads with the banner hidden. Each unpaused frame it raycasts
 * every touch into 2D colliders: touched bytes and viruses are flagged to blow, consecutive virus
 * hits build a combo that is scored when the touch ends, firewalls are dragged and bonus icons are
 * marked touched. Pausing hides the banner and may show an interstitial, while the public menu
 * methods store choices in PlayerPrefs and switch panels or scenes.
 */
using UnityEngine;
using UnityEngine.UI;

public class AntyController : MonoBehaviour {
	private AudioSource soundSource;
	public AudioClip[] soundClips;

	public GameObject particleBonus;
	private GameObject clone;

	private RaycastHit hit;
	private RaycastHit2D hit2D;
	private Ray ray;

	private BajtLive bajtLive;

	private Vector3 moveToward;
	private Vector3 deltaMov;

	/// <summary>
	/// Number of viruses hit in the current touch chain; reset to 0 whenever any touch ends.
	/// </summary>
	private int bonusVirus = 0;
	/// <summary>
	/// Set when a chain touches a plain Bajt, which cancels the combo reward for that chain.
	/// </summary>
	private bool bonusFail = false;

	private BonusFireWall bonusFireWall;
	private BonusAntiVirus bonusAntiVirus;
	private Points points;
	private Behaviour flareLayer;

	//menu part
	private string levelNameKey = "Mode";
	private string nrLevelKey = "NowLevel";

	public GameObject levelChoice;
	public GameObject levelMenu;
	public GameObject levelOptions;

	private Textes textes;
	public Text textVersion;
	public string sVersion;

	public bool isSoundFX = true;
	public Toggle toggle_EN;
	public Toggle toggle_PL;
	public Toggle toggle_DE;
	private string soundsFXKey = "SoundXF";

	private string musicKey = "Music";
	public bool isMusic = true;
	public Toggle image_Music;
	public Toggle image_Sound;

	private LoadLevel loadLevel;
	private AdMob adMob;

	private string languageKey = "Language";

	void Awake()
	{
		soundSource = GetComponent<AudioSource>();
		bonusAntiVirus = FindObjectOfType<BonusAntiVirus>();
		bonusFireWall = FindObjectOfType<BonusFireWall>();
		points = FindObjectOfType<Points>();
		adMob = FindObjectOfType<AdMob>();

		// Looked up by component type name and may be null, so each use checks it before toggling.
		flareLayer = (Behaviour) Camera.main.GetComponent("FlareLayer");

		// On first run, music and sound both default to on (1).
		if(!PlayerPrefs.HasKey (musicKey)){
			PlayerPrefs.SetInt(musicKey, 1);
		}
		if(!PlayerPrefs.HasKey (soundsFXKey)){
			PlayerPrefs.SetInt(soundsFXKey, 1);
		}
		// The toggles are inverted relative to the stored value: a stored 1 (on) leaves the toggle
		// unchecked.
		if(PlayerPrefs.GetInt (soundsFXKey, 1) != 0){
			image_Sound.isOn = false;
		}else{
			image_Sound.isOn = true;
		}
		if(PlayerPrefs.GetInt (musicKey, 1) != 0){
			image_Music.isOn = false;
		}else{
			image_Music.isOn = true;
		}

		textes = FindObjectOfType<Textes>();
		// Each call inverts its public flag and saves the new value, so the state after Awake
		// depends on the flag's starting value rather than on the stored prefs.
		SoundXFOnOff();
		PlayMusic();

		// Ads are requested only where a Points object exists; the banner starts hidden until
		// Update sees the game unpaused.
		if (points != null){
			adMob.RequestBanner();
		    adMob.RequestInterstitial();
			adMob.SchowBaner(false);
		}
	}

	void Update()
	{
		// Removes the last bonus particle clone once its system stops playing.
		if (clone != null && clone.particleSystem.isPlaying == false){
			Destroy (clone);
		}

		if (points != null && points.isPaused){
			if(flareLayer != null){
				flareLayer.enabled = false;
			}
			if (adMob.BannerOn() == true){
				adMob.SchowBaner(false);
			}
			// AdsInterstitial is a one-shot request: it is cleared after one paused frame whether
			// or not an interstitial was loaded.
			if (points.AdsInterstitial == true){
				if (adMob.InterstitialExist() == true){
					adMob.ShowInterstitial(true);
				}
				points.AdsInterstitial = false;
			}

		}
		
		if (points != null && points.isPaused == false){

			if (flareLayer != null){
				flareLayer.enabled = true;
			}
			if (adMob.BannerOn() == false){
				adMob.SchowBaner(true);
			}
		
			for (int i = 0; i < Input.touchCount; ++i) {
				Touch touch = Input.GetTouch(i);

				// When a touch lifts, a chain of at least 2 viruses with no Bajt scores bonusVirus
				// times half of it rounded up, so 5 viruses give 5 * 3 = 15.
				if (Input.GetTouch(i).phase == TouchPhase.Ended) {	
					if (bonusVirus > 1 && bonusFail == false){
						points.bonusVirus += bonusVirus * (int)Mathf.Ceil(bonusVirus / 2f);
						// Chains of 10 or more also grant one antivirus or firewall charge, chosen
						// 50/50 because the integer Random.Range excludes its upper bound of 2.
						if (bonusVirus >= 10){
							int rand = Random.Range (0, 2);
							if (rand == 1){
								bonusAntiVirus.countAntiVirus ++;
								bonusAntiVirus.PrintCounterAntiVirus();
							}else{
								bonusFireWall.countFireWalls ++;
								bonusFireWall.PrintCounterFireWall();
							}
						}

						// The particle effect spawns at the lift point only for chains longer than
						// 3, with z fixed at -2.
						if (bonusVirus > 3){
							moveToward = Camera.main.ScreenToWorldPoint(touch.position);
							moveToward.z = -2;
							clone = Instantiate(particleBonus, moveToward, Quaternion.identity) as GameObject;
						}
					}
					bonusVirus = 0;
					bonusFail = false;
				}
	
				ray = Camera.main.ScreenPointToRay(touch.position);
				// GetRayIntersection lets the screen ray hit 2D colliders; BajtLive disables a
				// blown object's collider, so each object adds to the chain once.
				hit2D = Physics2D.GetRayIntersection (ray);
	
				if(hit2D) {
					if (hit2D.collider.tag == "Bajt" || hit2D.collider.tag == "Virus"|| hit2D.collider.tag == "TrueVirus") {
						bajtLive = hit2D.collider.GetComponent<BajtLive>();
						if (bajtLive != null){
							bajtLive.isBlow = true;
						}

						if (hit2D.collider.tag == "Virus" || hit2D.collider.tag == "TrueVirus"){
							bonusVirus ++;
						}else {
							bonusFail = true;
						}
					}

					// On Began, the offset between the firewall and the finger is recorded, so
					// that Moved keeps that grip point instead of snapping the firewall's centre
					// to the touch.
					if (hit2D.collider.tag == "FireWall" && touch.phase == TouchPhase.Began){
						deltaMov = hit2D.transform.position - (Camera.main.ScreenToWorldPoint(touch.position));
						deltaMov.z = 0;
					}
					
					if (hit2D.collider.tag == "FireWall" && touch.phase == TouchPhase.Moved){
						moveToward = Camera.main.ScreenToWorldPoint(touch.position);
						moveToward.z = -1;
						hit2D.transform.position = moveToward + deltaMov;
					}

					// Bonus icons register only on Began and only before game over.
					if (hit2D.collider.tag == "FireWallBonus" && points.gameOver == false){
						if (Input.GetTouch(i).phase == TouchPhase.Began) {
							bonusFireWall.touched = true;
						}
					}
					if (hit2D.collider.tag == "AntiVirusBonus" && points.gameOver == false){
						if (Input.GetTouch(i).phase == TouchPhase.Began) {
							bonusAntiVirus.touched = true;
						}
					}
				}
			}
		}
	}
///////////////////////////////////////////////////////////////////////
//// menu part ///////////////////////////////////////////////////////
//////////////////////////////////////////////////////////////////////

	public void Exit()
	{
		Application.Quit();
	}

	public void Mode(string levelName)
	{
		
		PlayerPrefs.SetString (levelNameKey, levelName);
		PlayerPrefs.Save ();
		LevelChoice(true);
	}

	public void Lewels(string level)
	{

		PlayerPrefs.SetString (nrLevelKey, level);
		PlayerPrefs.Save ();

		// NowLevel is saved first; scene "001" loads only when a prefab named after the level
		// exists under Resources/Prefabs/Levels, and otherwise nothing is loaded.
		if (level == "Menu"){
			Application.LoadLevel ("Menu");
		}else if (Resources.Load ("Prefabs/Levels/" + level ) != null){
			Application.LoadLevel ("001");
		}
	}

	public void LevelReset()
	{
		if (loadLevel != null){
			loadLevel.UnloadMode();
		}
		levelChoice.SetActive(false);
		levelOptions.SetActive (false);
		levelMenu.SetActive (true);
		GetLanguage();
	}

	/// <summary>
	/// LoadLevel is looked up and cached here, so LevelReset unloads the mode only if this method
	/// ran first.
	/// </summary>
	public void LevelChoice(bool onOff)
	{
		levelChoice.SetActive(onOff);
		levelMenu.SetActive (!onOff);
		loadLevel = FindObjectOfType<LoadLevel>();
		if (loadLevel != null){
			loadLevel.LoadMode();
		}
	}

	public void LevelOptions(bool onOff)
	{
		if (points != null){
			points.levelPaused.SetActive (onOff);
			// nrLevel must be at least 3 characters long, or Substring throws.
			points.textLevelPausel.text = points.nrLevel.Substring(0, 3);
			points.isPaused = onOff;
		}else{
			levelOptions.SetActive (onOff);
			levelMenu.SetActive (!onOff);
		}

		// Only the stored language's toggle is checked; an unknown code leaves all three toggles
		// as they are.
		string getLanguage = PlayerPrefs.GetString (languageKey, "EN");
		switch (getLanguage)
		{
		case "EN":
			toggle_EN.isOn = true;
			break;
		case "PL":
			toggle_PL.isOn = true;
			break;
		case "DE":
			toggle_DE.isOn = true;
			break;
		}
		
		if (textVersion != null){
			textVersion.text = sVersion;
		}
	}

	private void GetLanguage()
	{
		string getLanguage = PlayerPrefs.GetString(languageKey, "EN");
		Textes[] allTextes = FindObjectsOfType<Textes>();
		if (allTextes != null){
			foreach (Textes script in allTextes){
				script.ChangeLanguage(getLanguage);
			}
		}
	}

	public void SoundXFOnOff()
	{
		int valeueInt = 0;
		// The flag is inverted rather than set, so each UI call flips the stored 0/1 value.
		isSoundFX = !isSoundFX;

		if (isSoundFX == true){
			valeueInt = 1;
		}
		PlayerPrefs.SetInt(soundsFXKey, valeueInt);

		if (points != null){
		points.isSoundFX = isSoundFX;
		}
		
		PlayerPrefs.Save();
	}

	public void PlayMusic()
	{
		int valeueInt = 0;
		isMusic = !isMusic;

		if (isMusic == true){
			valeueInt = 1;
			GetRandomMusic ();
		}else{
			soundSource.Stop();
		}

		PlayerPrefs.SetInt(musicKey, valeueInt);
		PlayerPrefs.Save();
	}

	public void GetRandomMusic()
	{
		if (isMusic){
			// soundClips must not be empty: Range(0, 0) returns 0, and indexing an empty array
			// throws.
			int random = Random.Range(0, soundClips.Length);
			soundSource.Stop();
			soundSource.clip = soundClips[random];
			soundSource.Play();
		}
	}
}
