/*
 * Runs one level of a data-download game: it loads the current level prefab, counts the objects
 * that reach this object's trigger, decides win or loss, and stores progress in PlayerPrefs. Awake
 * calls InitReset, which reads the mode and level name, builds the per-mode and per-level
 * PlayerPrefs keys, spawns the prefab, and leaves the game paused on the objectives panel.
 * OnTriggerEnter2D feeds the counters and the slider. Each unpaused Update checks the level's
 * limits; once the game is over and no tracked objects remain, it shows the complete or fail panel
 * and wires the next-level button to LoadNextLevel, which saves the choice and calls InitReset
 * again.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Points : MonoBehaviour
{
		public float timer;
		public int maxLevel = 100;
		public int maxLevelSurvive = 1;

		public string nrLevel = "001";
		public string levelName = "_Download";
	
		/// <summary>
		/// Used as defaults when nothing is saved under the mode-suffixed keys; SaveHighScore
		/// writes them back after a win.
		/// </summary>
		public int nextFireWall = 138420;
		public int nextAntiVirus = 76900;

		public int nowPointsFireWall = 0;
		public int nowPointsAntiVirus = 0;

		public int valueVirus = 0;
		public int valueTrueVirus = 0;
		public int valueBit = 0;

		public int countVirus = 0;
		public int countVirusKilled = 0;
		public int countVirusAwake = 0;
		public int countTrueVirusKilled = 0;
		public int countTrueVirus = 0;
		public int countBit = 0;
		public int countBitKilled = 0;
		public int coundBitAwake = 0;
		public int bonusVirus = 0;
		public int bonusValueVirus = 10;
		public int objectsOnLevel = 0;

		public bool isPaused = false;
		public bool gameOver = false;
		public bool bCanDestroy = false;
		public bool viner = false;

		public bool isSoundFX = true;
		public bool bStopSpawn = true;

		public Slider countBitSlider;
		public float minSliderValue = 0;
		public float maxSliderValue = 1538;
		/// <summary>
		/// A value of -1 turns that objective off in Update; PrintObjective shows "-" for any value
		/// that is not positive.
		/// </summary>
		public int maxBits = -1;
		public int maxViruses = -1;
		public int maxBitKill = -1;
		public bool AdsInterstitial = false;
		public int howMuchLevwlsAds = 5;
		/// <summary>
		/// Keeps one interstitial flag per level that is a multiple of howMuchLevwlsAds, so
		/// reloading that level does not set AdsInterstitial again.
		/// </summary>
		private bool AdsOnce = true;

		public Text objectiveSlider;
		public Text objectiveBits;
		public Text objectiveViruses;
		public Text objectiveBitKill;
		public Text objectiveLevel;

		public Text counterBit;
		public Text counterVirusPass;
		public Text counterBitPass;
		public Text counterTrueVirusPass;

		public Text vinerDownload;
		public Text vinerDownloadViruses;
		public Text vinerKiledData;
		public Text vinerKiledViruses;
		public Text vinerScore;
		public Text vinerHighScore;
		public Text vinerSpeed;
		public Text textLevelObjective;
		public Text textLevelPausel;
		public Text textLevelFail;
		public Text textLevelComplet;

		public GameObject levelComplete;
		public GameObject levelFail;
		public GameObject levelPaused;
		public GameObject level;
		private GameObject levelNow;

		public GameObject DownloadBar;



		private Textes textes;


		public int score = 0;
		public int highScore;

		string highScoreKey = "HighScore";
		string soundsFXKey = "SoundXF";
		string nextFirewallKey = "NextFirewall";
		string nextAntiVirusKey = "NextAntiVirus";
		string nowPointAntiVirusKey = "NowPointAntiVirus";
		string nowPointFireWallKey = "NowPointFireWall";
		string levelNameKey = "Mode";
		string nrLevelKey = "NowLevel";
		string levelUnlockStartKey = "Unlock";
		int	levelUnlokStart = 1;
		string languageKey = "Language";

		LocationBacground locationBack;
	
		/// <summary>
		/// Size of the last collected byte; Update removes one counted bit each time tempBit grows
		/// past it.
		/// </summary>
		int tempPackedData = 1538;
		int tempBit = 0;
	
		public GameObject b_OK;
		public GameObject b_Menu;
		public GameObject b_Play;

		private void Awake()
		{
				locationBack = FindObjectOfType<LocationBacground> ();
				AdsOnce = false;
				InitReset (false);
		}

		/// <summary>
		/// Zero produces no digits with the "### ### ###" format, so the "-" branches also cover
		/// that case. The slider objective still prints when it is 0, because its check is &gt;= 0
		/// rather than &gt; 0.
		/// </summary>
		public void PrintObjective()
		{
				if(maxSliderValue>=0)
					objectiveSlider.text = maxSliderValue.ToString("### ### ###");
				else
					objectiveSlider.text = "-";

				if(maxBits>0)
					objectiveBits.text = maxBits.ToString("### ### ###");
				else
					objectiveBits.text = "-";

				if(maxViruses>0)
					objectiveViruses.text = maxViruses.ToString("### ### ###");
				else
					objectiveViruses.text = "-";

				if(maxBitKill>0)
					objectiveBitKill.text = maxBitKill.ToString("### ### ###");
				else
					objectiveBitKill.text = "-";

				countBitSlider.minValue = minSliderValue;
				countBitSlider.maxValue = maxSliderValue;
				textLevelObjective.text = nrLevel.Substring(0,3);
		}


		/// <summary>
		/// Win checks come first and loss checks after them, so if both hold in the same frame,
		/// viner ends up false.
		/// </summary>
		void Update ()
		{
				if(!isPaused)
				{
						timer += Time.deltaTime;

						if(maxSliderValue != -1)
						{ 
								if(countBitSlider.value >= countBitSlider.maxValue)
								{
									gameOver = true;
									viner = true;
								}
						}

						if(maxBits != -1)
						{ 
								if(countBit >= maxBits)
								{
									gameOver = true;
									viner = true;
								}
						}

						if(maxViruses != -1)
						{ 
								if(	(countVirus+countTrueVirus) >= maxViruses)
								{
									gameOver = true;
									viner = false;
								}
						}

						if(maxBitKill != -1)
						{ 
								if(countBitKilled >= maxBitKill)
								{
									gameOver = true;
									viner = false;
								}
						}

						// valueTrueVirus is added every frame. Example: with tempPackedData 1538
						// and valueTrueVirus 20, countBit drops by one roughly every 77 frames.
						if(tempBit <= tempPackedData)
						{
								tempBit += valueTrueVirus;
						}
						else
						{
							countBit -= 1;
							tempBit = 0;
						}

						// Collected true viruses drain the slider by their total size each frame
						// until the game ends. At zero the bit count is cleared as well.
						if(countBitSlider.value > 0)
						{
								if(!gameOver)
								{
										countBitSlider.value -= valueTrueVirus;
								}

						}
						else
						{
								countBitSlider.value = 0;
								countBit = 0;
						}


						if(gameOver && !bStopSpawn)
						{
							StopSpawnAll(true);
						}

						// objectsOnLevel is lowered only in OnTriggerEnter2D, so results wait
						// until every tracked object has arrived.
						if(gameOver && (objectsOnLevel <= 0))
						{
								GameObject[] firewall = GameObject.FindGameObjectsWithTag("FireWall");
								foreach (GameObject firewallOff in firewall)
								{
									firewallOff.SetActive(false);
								}

								// Outside "_Download" mode, any game over counts as a completion,
								// even one caused by a loss limit.
								if(viner || ((gameOver) && levelName!="_Download"))
								{
									textLevelComplet.text = nrLevel.Substring(0,3);
									vinerDownload.text = valueBit.ToString("### ### ###");
									vinerKiledData.text = countBitKilled.ToString("### ### ###");
									int kill = (countVirusKilled + countTrueVirusKilled);
									vinerKiledViruses.text = kill.ToString("### ### ###");
									int cv = (countVirus + countTrueVirus);
									vinerDownloadViruses.text = cv.ToString("### ### ###");
									
									// Example: 50 bits, 4 viruses killed, 2 bits killed, 1 virus
									// passed, no bonus gives 500 + 60 - 40 - 30 = 490. Negative
									// totals are clamped to 0 below.
									score = (countBit*10) + (countVirusKilled + countTrueVirusKilled)*15 - (countBitKilled*20) - (countVirus*30) + (bonusVirus*bonusValueVirus);
			
									if(score <= 0)
									{
											score = 0;
											vinerScore.text = "0";
									}
									else
											vinerScore.text = score.ToString("### ### ###");

									// valueBit*8 is computed as an integer before the division by
									// the float timer.
									float datatemp = valueBit*8/timer;
									vinerSpeed.text = datatemp.ToString("### ### ###");

									if(highScore <= 0)
									{
											vinerHighScore.text = "0";
									}
									else
											vinerHighScore.text = highScore.ToString("### ### ###");

									SaveHighScore();
							
									// Pausing stops Update from running this block again on later
									// frames.
									isPaused = true;
								 	levelComplete.SetActive(true);
								 	GetLanguage();

									// Survival level names carry a trailing "s". It is removed
									// here so the number can be parsed, and added back further
									// down.
									if(levelName=="_Survival")
									{
											maxLevel = maxLevelSurvive;
											nrLevel = nrLevel.Substring(0,3);
									}

									int nr = System.Convert.ToInt16(nrLevel);

									// The post-increment compares the current level number with
									// the stored unlock value, then stores the next number.
									// Example: level 7 with unlock 3 saves 8.
									if(levelUnlokStart <= nr++)
									{
											PlayerPrefs.SetInt(levelUnlockStartKey, nr);
											PlayerPrefs.Save ();
									}

									// Example: 8 becomes "008", which matches the prefab names
									// under Prefabs/Levels.
									string nextLevel = nr.ToString("###").PadLeft(3,'0');

									if(levelName == "_Survival")
									{
										nextLevel += "s";
										nrLevel += "s";
									}

										if(maxLevel < nr)
										{
												GameObject.FindGameObjectWithTag("NextLevel").GetComponent<Button>().enabled = false;
										}
										else
										{
												// Listeners are cleared first so that repeated
												// completions do not stack LoadNextLevel calls.
												GameObject.FindGameObjectWithTag("NextLevel").GetComponent<Button>().onClick.RemoveAllListeners();
												GameObject.FindGameObjectWithTag("NextLevel").GetComponent<Button>().onClick.AddListener(() => LoadNextLevel(nextLevel));  
										}
								}
								else
								{
										isPaused = true;
										levelFail.SetActive(true);
										textLevelFail.text = nrLevel.Substring(0,3);
								}

						}


						counterBit.text = countBitKilled.ToString();
						counterBitPass.text = countBit.ToString();
						counterVirusPass.text = countVirus.ToString();
						counterTrueVirusPass.text = countTrueVirus.ToString();
			
						// Grows by the net count on every unpaused frame, so it can fall when
						// viruses outnumber bits.
						nowPointsFireWall += countBit-countVirus-countTrueVirus;
						nowPointsAntiVirus += countBit-countVirus-countTrueVirus;
				}
		}


		/// <summary>
		/// Each tagged object reads its size from BajtLive. Bytes fill the slider and viruses
		/// subtract from it, which the Slider keeps within its min and max. True viruses only add
		/// to the per-frame drain used in Update.
		/// </summary>
		void OnTriggerEnter2D(Collider2D other)
		{
			if(other.tag=="Bajt")
			{
				valueBit += other.GetComponent<BajtLive>().packedData;
				countBitSlider.value += other.GetComponent<BajtLive>().packedData;
				countBit++;

				tempPackedData = other.GetComponent<BajtLive>().packedData;
			}

			if(other.tag=="Virus")
			{
					valueVirus += other.GetComponent<BajtLive>().packedData;
					countBitSlider.value -= other.GetComponent<BajtLive>().packedData;
					countVirus++;
			}

			if(other.tag=="TrueVirus")
			{
				valueTrueVirus += other.GetComponent<BajtLive>().packedData;
					countTrueVirus++;
			}

			// Runs for every collider, whatever its tag.
			objectsOnLevel--;
		}


		/// <summary>
		/// Passing false lets the paths spawn again and gives each path a random timer between its
		/// startSpawn and -0.1.
		/// </summary>
		void StopSpawnAll(bool bOff)
		{
				GameObject[] paths = GameObject.FindGameObjectsWithTag("Path");
		
				bStopSpawn = bOff;

				if(paths != null)
				{
						foreach(var path in paths)
						{
								if(path != null)
								{
										PathController pathController = path.GetComponent<PathController>();

										if(pathController != null)
											pathController.stopSpawn = bOff;

										if(!bOff)
										{
												pathController.timer = Random.Range(pathController.startSpawn,-0.1f);
										}
								}
						}
				}
		}


		void GetLanguage()
		{
				// "EN" is used when no language has been saved; every Textes component is switched
				// to it.
				string staste = PlayerPrefs.GetString(languageKey,"EN");

				Textes[] textes = FindObjectsOfType<Textes>();

				if(textes != null)
				{
						foreach(var text in textes)
						{	
								text.ChangeLanguage(staste);
						}
				}
		}

		/// <summary>
		/// One flag both shows the level panel and pauses play, so showing the objectives always
		/// freezes Update.
		/// </summary>
		public void LevelGame(bool pause)
		{
		 level.SetActive(pause);
		 isPaused = pause;
		}


		void SaveHighScore()
		{
		
				// Only the stored value changes. The highScore field keeps its old value until
				// InitReset reads it again.
				if(score > highScore)
				{
						PlayerPrefs.SetInt(highScoreKey,score);
				}

		PlayerPrefs.SetInt(nextFirewallKey, nextFireWall);
		PlayerPrefs.SetInt(nextAntiVirusKey, nextAntiVirus);

		PlayerPrefs.SetInt(nowPointFireWallKey, nowPointsFireWall);
		PlayerPrefs.SetInt(nowPointAntiVirusKey, nowPointsAntiVirus);

		PlayerPrefs.Save();
		}


		public void LoadNextLevel(string nextLevel)
		{
				// These values are only defaults, because InitReset reads the saved keys with the
				// current fields as fallbacks.
				if(levelName == "_Survival")
				{
						nextFireWall = 6400;
						nextAntiVirus =  4605;
						nowPointsFireWall = 0;
						nowPointsAntiVirus = 0;
				}

				if(nextLevel == "Menu")
				{
					Application.LoadLevel ("Menu");
				}
				else
				{
						// The level name is stored only when a prefab of that name exists;
						// otherwise InitReset reloads the previous saved level.
						if(Resources.Load ("Prefabs/Levels/" + nextLevel))
							PlayerPrefs.SetString(nrLevelKey, nextLevel);
						PlayerPrefs.Save();

						AntyController antyController = FindObjectOfType<AntyController>();
						antyController.GetRandomMusic();

						InitReset(false);
				}
		}


		public void LevelObiectivesFromPause(bool On)
		{
				level.SetActive(On);
				b_OK.SetActive(On);
				b_Menu.SetActive(!On);
				b_Play.SetActive(!On);
				GetLanguage ();

				if(On)
				{
						PrintObjective();
				}

		}



		public void InitReset(bool retry)
		{
				// On the first call from Awake, levelNow has not been set yet.
				Destroy (levelNow); 

				bCanDestroy = false;

				timer = 0;

				valueVirus = 0;
				valueTrueVirus = 0;
				valueBit = 0;
				countVirus = 0;
				countVirusKilled = 0;
				countVirusAwake = 0;
				countTrueVirusKilled = 0;
				countTrueVirus = 0;
				countBit = 0;
				countBitKilled = 0;
				coundBitAwake = 0;
				bonusVirus = 0;
				bonusValueVirus = 10;

				// The base key names are restored before the suffixes are added, so repeated
				// resets do not keep appending to them.
				highScoreKey = "HighScore";
				nextFirewallKey = "NextFirewall";
				nextAntiVirusKey = "NextAntiVirus";

				nowPointAntiVirusKey = "NowPointAntiVirus";
				nowPointFireWallKey = "NowPointFireWall";

				levelName = PlayerPrefs.GetString(levelNameKey, levelName);
				nrLevel = PlayerPrefs.GetString(nrLevelKey, nrLevel);
				levelUnlokStart = PlayerPrefs.GetInt(levelUnlockStartKey, levelUnlokStart);

				// The high score is kept per level and mode, e.g. "HighScore_007_Download". The
				// other keys are kept per mode only.
				highScoreKey +=  "_" + nrLevel + levelName;
		
				nextFirewallKey += levelName;
				nextAntiVirusKey += levelName;
		
				nowPointAntiVirusKey += levelName;
				nowPointFireWallKey += levelName;

				nextFireWall = PlayerPrefs.GetInt(nextFirewallKey, nextFireWall);
				nowPointsFireWall = PlayerPrefs.GetInt(nowPointFireWallKey, 0);

				nextAntiVirus = PlayerPrefs.GetInt(nextAntiVirusKey, nextAntiVirus);
				nowPointsAntiVirus = PlayerPrefs.GetInt(nowPointAntiVirusKey, 0);

				highScore = PlayerPrefs.GetInt(highScoreKey, 0);

				textes = FindObjectOfType<Textes>();
				isPaused = false;
				gameOver = false;
				viner = false;
		

				countBitSlider.value = 0;
				objectsOnLevel = 0;

				levelComplete.SetActive(false);
				levelFail.SetActive(false);
				levelPaused.SetActive(false);
				level.SetActive(false);
				// This follows the isPaused = false above, so each level starts paused with its
				// objectives shown.
				LevelGame(true);
				GetLanguage();

				GameObject baseGameObject = Resources.Load ("Prefabs/Levels/" + nrLevel) as GameObject;
				
				if(baseGameObject != null) {
						levelNow = (GameObject)Instantiate(baseGameObject);
				}
		
				// The slider bounds come from the LevelVariable component on the spawned prefab,
				// and PrintObjective applies them to the slider.
				maxSliderValue = levelNow.GetComponent<LevelVariable> ().maxSliderValue;
				minSliderValue = levelNow.GetComponent<LevelVariable> ().minSliderValue;

				PrintObjective();

				locationBack.NewLocation();

				if(levelName=="_Survival")
				{
						DownloadBar.SetActive(false);

						int nr = System.Convert.ToInt16(nrLevel.Substring(0,3));

						// On a multiple of howMuchLevwlsAds (5 by default), AdsInterstitial is set
						// only when the previous load was not such a level. Any other level clears
						// both flags.
						if((nr % howMuchLevwlsAds) == 0)
						{
								if(!AdsOnce)
								{
									AdsInterstitial = true;
								}

								AdsOnce = true;
						}
						else
						{
								AdsInterstitial = false;
								AdsOnce = false;
						}
				}
				else
				{
						DownloadBar.SetActive(true);

						int nr = System.Convert.ToInt16(nrLevel);

						if((nr % howMuchLevwlsAds) == 0)
						{
								if(!AdsOnce)
								{
									AdsInterstitial = true;
								}

								AdsOnce = true;
						}
						else
						{
								AdsInterstitial = false;
								AdsOnce = false;
						}
				}

		}

}
