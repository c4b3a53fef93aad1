/*
 * Sets the visible text of the game's menu and in-game UI labels for one language. On Awake it
 * reads the language code last saved in PlayerPrefs, falling back to "EN", and passes it to
 * ChangeLanguage. UI code can also call ChangeLanguage later to switch language. ChangeLanguage
 * first saves the code, sets the credits, and then writes fixed strings into the labels for the
 * matching case among "EN", "PL" and "DE". Each label is null-checked, so a scene can wire up only
 * the labels it shows, and any label the chosen case does not set keeps its current text.
 */
using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// Must sit on an active GameObject in each scene whose labels it localizes, because the text is
/// applied from Awake; it does not update labels in other scenes.
/// </summary>
public class Textes : MonoBehaviour {

    
    string playSound;
    string playMusic;
    /// <summary>
    /// PlayerPrefs key shared by Awake (read) and ChangeLanguage (write); renaming it makes earlier
    /// saved choices unreachable, so players fall back to "EN".
    /// </summary>
    string languageKey = "Language";
    /// <summary>
    /// Holds the code loaded in Awake; the ChangeLanguage parameter of the same name hides this
    /// field, so later calls leave it at the startup value.
    /// </summary>
    string lg = "EN";

    /// <summary>
    /// Labels are assigned in the Inspector and any may stay null. Only the EN and PL cases fill
    /// the five item-description labels from tPakiet to tSzczepionka.
    /// </summary>
    public Text tTitle, tLevelFail, tLevelComplete, tMenu, tRetry, tNext, tResume, tPause, tPlay, tDownload, tDownloadVirus, tDestroyData, tDestroyVirus, tScore, tHighScore, tYouSpeed, tSound, tMusic, tObjectives, tObjectivesMenu, tHowManyBitsToWin, tHowManyDownloadToWin, tHowManyVirusToLose, tHowManyBitsToLose, tSurvival, tDownloads, tExit, tSelectLevel, tOptions, tAbout, tCredits, tSelectMode, tObjectivesLoose, tObjectivesWin, tPakiet, tWirus, tTrojan, tFirewall, tSzczepionka ;
    
  

    // Use this for initialization
    void Awake()
    {
        // GetString returns "EN" when the key has never been written, so a first launch shows
        // English.
        lg = PlayerPrefs.GetString(languageKey, "EN");
        // Awake runs before any Start method, so labels already hold localized text when other
        // scripts start.
        ChangeLanguage(lg);
    }
    /// <summary>
    /// Matches lg case-sensitively: "pl" hits no case, so only the credits are set, yet "pl" is
    /// still saved and reloaded on the next Awake with the same result.
    /// </summary>
    public void ChangeLanguage(string lg)
    {
        // Saved before the switch, so even a code that no case handles becomes the stored
        // preference.
        PlayerPrefs.SetString(languageKey, lg);
       // Writes the preferences to disk now instead of waiting for a normal quit, so the choice is
       // kept if the app is killed.
       PlayerPrefs.Save();

        // Credits do not depend on the language, so they are set once before the switch.
        if (tCredits != null)
        {
            tCredits.text = "Alex Doe\nSam\u00A0Roe\nKim Doe";
        }
        
        // Has no default branch: an unknown code changes no label text apart from the credits.
        switch (lg)
        {


            // English strings; this case sets the most labels, including every item description.
            case "EN":



                // The title is the same text in all three cases, but it is still set in each case
                // so that a scene only has to wire the label.
                if (tTitle != null)
                {
                    tTitle.text = "Data Defender";
                }
                if (tLevelFail != null)
                {
                    // Shown on the fail screen. The PL and DE cases set this label to their own
                    // strings.
                    tLevelFail.text = "Level failed!";
                }


                if (tLevelComplete != null)
                {
                    tLevelComplete.text = "Level completed!";
                }

                if (tMenu != null)
                {
                    tMenu.text = "Menu";
                }
                if (tRetry != null)
                {
                    tRetry.text = "Retry";
                }


                if (tNext != null)
                {
                    tNext.text = "Next";
                }

                if (tPause != null)
                {
                    tPause.text = "Pause";
                }

                if (tResume != null)
                {
                    tResume.text = "Resume";
                }

                if (tPlay != null)
                {
                    tPlay.text = "Play";
                }

                // tDownload and tHowManyDownloadToWin both read "Downloaded data" here. They are
                // separate labels, so each must be edited on its own.
                if (tDownload != null)
                {
                    tDownload.text = "Downloaded data";
                }
                if (tDownloadVirus != null)
                {
                    tDownloadVirus.text = "Downloaded viruses";
                }

                if(tDestroyData != null)
                {
                    tDestroyData.text = "Destroyed packets";
                }
                if (tDestroyVirus != null)
                {
                    tDestroyVirus.text = "Destroyed viruses";
                }
                if (tScore != null)
                {
                    tScore.text = "Score";
                }

                if (tHighScore != null)
                {
                    tHighScore.text = "High score";
                }

                if (tYouSpeed != null)
                {
                    tYouSpeed.text = "Your speed";
                }

             
               


                if (tObjectives != null)
                {
                    tObjectives.text = "Objectives";
                }

                if (tObjectivesMenu != null)
                {
                    tObjectivesMenu.text = "Objectives";
                }

                // The tHowMany labels name the objective counters and reuse the wording of the
                // result labels above.
                if (tHowManyBitsToWin != null)
                {
                    tHowManyBitsToWin.text = "Downloaded packets";
                }

                if (tHowManyVirusToLose != null)
                {
                    tHowManyVirusToLose.text = "Downloaded viruses";
                }

                if (tHowManyDownloadToWin != null)
                {
                    tHowManyDownloadToWin.text = "Downloaded data";
                }

                if (tHowManyBitsToLose != null)
                {
                    tHowManyBitsToLose.text = "Destroyed packets";
                }
                // tObjectivesLoose and tObjectivesWin are headings for the lose and win objective
                // groups.
                if (tObjectivesLoose != null)
                {
                    tObjectivesLoose.text = "Loose";
                }

                if (tObjectivesWin != null)
                {
                    tObjectivesWin.text = "Win";
                }


                if (tSurvival != null)
                {
                    tSurvival.text = "Survival";
                }

                if (tDownloads != null)
                {
                    tDownloads.text = "Download";
                }

                if (tExit != null)
                {
                    tExit.text = "Quit";
                }

                if (tSelectLevel != null)
                {
                    tSelectLevel.text = "Select level";
                }

                if (tOptions != null)
                {
                    tOptions.text = "Options";
                }

                if (tAbout != null)
                {
                    tAbout.text = "How to";
                }

                if (tSelectMode != null)
                {
                    tSelectMode.text = "Select mode";
                }

                // Each \n starts a second line, and the following tabs or spaces indent it under
                // the first line's text. The same layout is used in the PL case, so edit both
                // together.
                if (tPakiet != null)
                {
                    tPakiet.text = "Packet - data you need to\n\t\t preserve";
                }
                if(tWirus != null)
                {
                    tWirus.text = "Virus - partial data loss";
                }
                if(tTrojan != null)
                {
                    tTrojan.text = "Trojan - continous data loss";
                }
                if (tFirewall != null)
                {
                    // Two tabs plus three spaces line this continuation up under the first line's
                    // text.
                    tFirewall.text = "Firewall - temporar antivirus\n\t\t   barrier";
                }
                if (tSzczepionka != null)
                {
                    tSzczepionka.text = "Removal - deletes all\n\t\t  downloaded viruses";
                }
                // Each case ends with break because C# does not let one case fall into the next.
                break;

            // Polish strings. This case sets the same labels as EN, in the same order.
            case "PL":


               
                // Same title as the other cases, set again here so the label is always written.
                if (tTitle != null)
                {
                    tTitle.text = "Data Defender";
                }
                if (tLevelFail != null)
                {
                    tLevelFail.text = "Przegrana!";
                }


                if (tLevelComplete != null)
                {
                    tLevelComplete.text = "Poziom ukończony!";
                }

                if (tMenu != null)
                {
                    tMenu.text = "Menu";
                }
                if (tRetry != null)
                {
                    tRetry.text = "Powtórz";
                }


                if (tNext != null)
                {
                    tNext.text = "Dalej";
                }

                if (tPause != null)
                {
                    // This string is longer than its EN counterpart and may need more label width.
                    tPause.text = "Pauza poz.";
                }

                if (tResume != null)
                {
                    tResume.text = "Kontynuuj";
                }

                if (tPlay != null)
                {
                    tPlay.text = "Graj";
                }

                if (tDownload != null)
                {
                    tDownload.text = "Pobrane dane";
                }
                if (tDownloadVirus != null)
                {
                    tDownloadVirus.text = "Pobrane wirusy";
                }

                if (tDestroyData != null)
                {
                    tDestroyData.text = "Zniszczone paczeki";
                }
                if (tDestroyVirus != null)
                {
                    tDestroyVirus.text = "Zniszczoe wirusy";
                }
                if (tScore != null)
                {
                    tScore.text = "Wynik";
                }

                if (tHighScore != null)
                {
                    tHighScore.text = "Rekord";
                }

                if (tYouSpeed != null)
                {
                    // Contains Polish diacritics, so the label's font must include those
                    // characters or they will not display.
                    tYouSpeed.text = "Twoja prędkość";
                }

               
                

                if (tObjectives != null)
                {
                    // tObjectives and tObjectivesMenu differ here, "Cele poziomu" and "Cele", but
                    // have the same text in EN.
                    tObjectives.text = "Cele poziomu";
                }

                if (tObjectivesMenu != null)
                {
                    tObjectivesMenu.text = "Cele";
                }

                if (tHowManyBitsToWin != null)
                {
                    tHowManyBitsToWin.text = "Pobrane paczki";
                }

                if (tHowManyVirusToLose != null)
                {
                    tHowManyVirusToLose.text = "Pobrane wirusy";
                }

                if (tHowManyDownloadToWin != null)
                {
                    tHowManyDownloadToWin.text = "Pobrane dane";
                }

                if (tHowManyBitsToLose != null)
                {
                    tHowManyBitsToLose.text = "Zniszczone paczki";
                }
                if (tObjectivesLoose != null)
                {
                    tObjectivesLoose.text = "Przegrana";
                }

                if (tObjectivesWin != null)
                {
                    tObjectivesWin.text = "Wygrana";
                }

               
                if (tSurvival != null)
                {
                    tSurvival.text = "Przetrwaj";
                }

                if (tDownloads != null)
                {
                    tDownloads.text = "Pobierz";
                }

                if (tExit != null)
                {
                    tExit.text = "Koniec";
                }

                if (tSelectLevel != null)
                {
                    tSelectLevel.text = "Wybierz poziom";
                }

                if (tOptions != null)
                {
                    tOptions.text = "Opcje";
                }

                if (tAbout != null)
                {
                    tAbout.text = "O grze";
                }

                if (tSelectMode != null)
                {
                    tSelectMode.text = "Wybierz tryb";
                }

                // Uses an en dash where the EN case uses a hyphen, and the same \n\t\t layout.
                if (tPakiet != null)
                {
                    tPakiet.text = "Pakiet – dane które trzeba\n\t\t chronić";
                }
                if (tWirus != null)
                {
                    // Unlike EN, this description wraps after its dash-phrase, so it takes two
                    // lines.
                    tWirus.text = "Wirus – utrata części\n\t\tdanych";
                }
                if (tTrojan != null)
                {
                    tTrojan.text = "Trojan – ciągła utrata\n\t\t danych";
                }
                
                if (tFirewall != null)
                {
                    tFirewall.text = "Firewall – czasowa zapora\n\t\t   antywirusowa";
                }
                // The second line is indented with spaces instead of tabs, so it may line up
                // differently from the descriptions above.
                if (tSzczepionka != null)
                {
                    tSzczepionka.text = "Szczepionka – usuwa pobrane \n              wirusy";
                }
                break;
            // German strings. This case sets none of the five item-description labels, so they
            // keep their Inspector text or the text of the language shown before.
            case "DE":


               
                if (tTitle != null)
                {
                    tTitle.text = "Data Defender";
                }
                // Each label here is null-checked like in the other cases, so partial scene wiring
                // still works.
                if (tLevelFail != null)
                {
                    tLevelFail.text = "Niederlage!";
                }


                if (tLevelComplete != null)
                {
                    tLevelComplete.text = "Level abgeschlossen!";
                }

                if (tMenu != null)
                {
                    tMenu.text = "Menü";
                }
                if (tRetry != null)
                {
                    tRetry.text = "Wiederholen";
                }


                if (tNext != null)
                {
                    tNext.text = "Nächster";
                }

                if (tPause != null)
                {
                    // Fits the same label as "Pauza poz." in the PL case.
                    tPause.text = "Pause lvl.";
                }

                if (tResume != null)
                {
                    tResume.text = "Fortsetzen";
                }

                if (tPlay != null)
                {
                    tPlay.text = "Spielen";
                }

             
                // This case does not set tDownload at this point; it is set further down, after
                // tObjectivesMenu.
                if (tDownloadVirus != null)
                {
                    tDownloadVirus.text = "Download virus";
                }

                if (tDestroyData != null)
                {
                    tDestroyData.text = "Destroyed packed";
                }
                if (tDestroyVirus != null)
                {
                    tDestroyVirus.text = "Destroyed virus";
                }
                if (tScore != null)
                {
                    tScore.text = "Punktestand";
                }

                if (tHighScore != null)
                {
                    tHighScore.text = "High score";
                }

                // Every assignment targets a different label, so reordering these blocks does not
                // change the result.
                if (tYouSpeed != null)
                {
                    tYouSpeed.text = "Sie beschleunigen";
                }




               

                if (tObjectives != null)
                {
                    tObjectives.text = "Objectives lvl.";
                }

                if (tObjectivesMenu != null)
                {
                    tObjectivesMenu.text = "Ziele";
                }
                // Sets tDownload later than the other cases do. The result is the same because no
                // other block writes this label.
                if (tDownload != null)
                {
                    tDownload.text = "Heruntergeladene Daten";
                }

                if (tHowManyBitsToWin != null)
                {
                    tHowManyBitsToWin.text = "Packed to win";
                }

                if (tHowManyVirusToLose != null)
                {
                    tHowManyVirusToLose.text = "Viruses to lose";
                }

                if (tHowManyDownloadToWin != null)
                {
                    tHowManyDownloadToWin.text = "Download to win";
                }

                if (tHowManyBitsToLose != null)
                {
                    tHowManyBitsToLose.text = "Packed to lose";
                }
                if (tObjectivesLoose != null)
                {
                    tObjectivesLoose.text = "Verlieren";
                }

                if (tObjectivesWin != null)
                {
                    tObjectivesWin.text = "Gewinnen";
                }

                
                if (tSurvival != null)
                {
                    tSurvival.text = "Überleben";
                }

                if (tDownloads != null)
                {
                    tDownloads.text = "Herunterladen";
                }

                // tExit is the label of the quit action, written "Quit" in EN and "Koniec" in PL.
                if (tExit != null)
                {
                    tExit.text = "Ausgang";
                }

                if (tSelectLevel != null)
                {
                    tSelectLevel.text = "Wählen Sie die Ebene";
                }

                if (tOptions != null)
                {
                    tOptions.text = "Optionen";
                }

                // tAbout gets a different kind of title in each language: "How to" in EN, "O grze"
                // in PL and "Über" here.
                if (tAbout != null)
                {
                    tAbout.text = "Über";
                }

                if (tSelectMode != null)
                {
                    tSelectMode.text = "Auswahlmodus";
                }
                // Switching from DE back to EN or PL overwrites every label this case set, and
                // fills the item descriptions again.
                break;
        }
    }



}
