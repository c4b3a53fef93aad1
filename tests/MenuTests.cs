/*
 * Covers the splash and main menu: the first-run language, level choice per mode and its locks,
 * loading a level, the options for language, sound and music, exit, and the replies to unknown
 * console commands. Each test starts clean through Play.Fresh and waits past the splash before
 * clicking; tests of what is kept call Example.Start again without clearing preferences, so the
 * stored values are read as on a next start.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class MenuTests
{
	[Fact]
	public void SplashStoresEnglishOnFirstStartThenOpensMenu ()
	{
		Fresh ();
		Assert.Equal ("EN", PlayerPrefs.GetString ("Language"));
		// The splash still shows at 2.2 seconds and the menu is up by 2.4, which is why the other
		// tests wait 2.4 first.
		Do ("wait 2.2");
		Assert.Equal ("Splash", Application.loadedLevelName);
		Do ("wait 0.2");
		Assert.Equal ("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void DownloadModeLocksLevelsAboveTheUnlockedOne ()
	{
		Fresh (() => PlayerPrefs.SetInt ("Unlock", 2));
		Do ("wait 2.4", "click Download");
		Assert.Equal ("_Download", PlayerPrefs.GetString ("Mode"));
		Assert.False (Find<AntyController> ().levelMenu.activeSelf);
		var buttons = All<Button> ().Where (b => b.tag == "LevelNr").ToList ();
		Assert.Equal (new[] { "001", "002", "003", "004", "005", "006" }, buttons.Select (b => b.GetComponentInChildren<Text> ().text));
		// Unlock 2 enables the first two of the six buttons, and each of the other four carries an
		// object named Lock.
		Assert.Equal (new[] { true, true, false, false, false, false }, buttons.Select (b => b.enabled));
		Assert.Equal (4, GameObject.FindObjectsOfType<Transform> ().Count (t => t.name == "Lock"));
		// A locked level's button is disabled, so clicking 003 keeps the Menu scene.
		Do ("click 003", "wait 0.1");
		Assert.Equal ("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void SurvivalModeOpensEveryLevelWithAnSuffixedId ()
	{
		Fresh ();
		Do ("wait 2.4", "click Survival");
		Assert.Equal ("_Survival", PlayerPrefs.GetString ("Mode"));
		Assert.Null (GameObject.Find ("Lock"));
		Do ("click 001");
		// Survival ids get an s suffix, while the loaded scene is named 001.
		Assert.Equal ("001s", PlayerPrefs.GetString ("NowLevel"));
		Assert.Equal ("001", Application.loadedLevelName);
	}

	[Fact]
	public void LevelButtonLoadsTheGameOnlyWhenItsPrefabExists ()
	{
		Fresh (() => PlayerPrefs.SetInt ("Unlock", 7));
		Do ("wait 2.4", "click Download");
		Find<LoadLevel> ().maxLevel = 7;
		// Back and Download again rebuild the buttons with maxLevel 7; 007 has no level prefab, so
		// the Menu scene stays, while 002 stores its id and loads scene 001.
		Do ("click Back", "click Download", "click 007", "wait 0.1");
		Assert.Equal ("Menu", Application.loadedLevelName);
		Do ("click 002");
		Assert.Equal ("002", PlayerPrefs.GetString ("NowLevel"));
		Assert.Equal ("001", Application.loadedLevelName);
	}

	[Fact]
	public void BackFromLevelChoiceRemovesTheButtons ()
	{
		Fresh ();
		Do ("wait 2.4", "click Download", "click Back");
		Assert.Empty (GameObject.FindGameObjectsWithTag ("LevelNr"));
		Assert.True (Find<AntyController> ().levelMenu.activeSelf);
		Assert.False (Find<AntyController> ().levelChoice.activeSelf);
	}

	[Fact]
	public void OptionsShowTheStoredLanguageAndVersion ()
	{
		Fresh (() => PlayerPrefs.SetString ("Language", "PL"));
		Do ("wait 2.4", "click Options");
		Assert.True (Find<AntyController> ().levelOptions.activeSelf);
		Assert.True (Find<AntyController> ().toggle_PL.isOn);
		Assert.Equal ("1.0", Text ("Version"));
		Do ("click Back");
		Assert.True (Find<AntyController> ().levelMenu.activeSelf);
		Assert.False (Find<AntyController> ().levelOptions.activeSelf);
	}

	[Fact]
	public void LanguageChangesEveryLabelAndIsKeptByTheNextStart ()
	{
		Fresh ();
		Do ("wait 2.4", "click Options", "click DE", "click Back");
		Assert.Equal ("Herunterladen", Text ("Download"));
		Assert.Equal ("Ausgang", Text ("Exit"));
		Do ("click Herunterladen", "click 001", "wait 0.02");
		Assert.Equal ("Verlieren", Text ("Lose"));
		Assert.Equal ("Level abgeschlossen!", Find<Textes> ().tLevelComplete.text);
		Assert.Equal ("Heruntergeladene Daten", Find<Textes> ().tDownload.text);
		// Starting again without Fresh keeps the stored preferences, so the menu must come up in
		// German.
		Example.Start ();
		Do ("wait 2.4");
		Assert.Equal ("Herunterladen", Text ("Download"));
		Do ("click Options", "click PL", "click Back");
		Assert.Equal ("Pobierz", Text ("Download"));
	}

	[Fact]
	public void SoundSwitchIsStoredAndKeptByTheNextStart ()
	{
		Fresh ();
		Do ("wait 2.4", "click Options", "click Sound");
		Assert.False (Find<AntyController> ().isSoundFX);
		Assert.Equal (0, PlayerPrefs.GetInt ("SoundXF"));
		Example.Start ();
		Do ("wait 2.4");
		Assert.False (Find<AntyController> ().isSoundFX);
		// With effects off, the sound toggle reads on.
		Assert.True (Find<AntyController> ().image_Sound.isOn);
		Assert.Equal (0, PlayerPrefs.GetInt ("SoundXF"));
	}

	[Fact]
	public void MusicSwitchStopsAndPlaysAndIsKept ()
	{
		Fresh ();
		Do ("wait 2.4");
		AudioSource music = Find<AntyController> ().GetComponent<AudioSource> ();
		Assert.True (music.isPlaying);
		Assert.Contains (music.clip, Find<AntyController> ().soundClips);
		Do ("click Options", "click Music");
		Assert.False (music.isPlaying);
		Example.Start ();
		Do ("wait 2.4");
		music = Find<AntyController> ().GetComponent<AudioSource> ();
		Assert.False (music.isPlaying);
		Assert.True (Find<AntyController> ().image_Music.isOn);
		Do ("click Options", "click Music");
		Assert.True (music.isPlaying);
		Assert.Equal (1, PlayerPrefs.GetInt ("Music"));
	}

	[Fact]
	public void ExitEndsTheProgram ()
	{
		Fresh ();
		Do ("wait 2.4", "click Exit");
		Assert.True (Engine.Quit);
	}

	[Fact]
	public void UnknownCommandsAndNamesChangeNothing ()
	{
		Fresh ();
		Do ("wait 2.4");
		// Do returns each command's output; an unknown command or name only prints a line ending
		// in a newline.
		Assert.Equal ("unknown command: jump 3\n", Do ("jump 3"));
		Assert.Equal ("no button or toggle named Start\n", Do ("click Start"));
		Assert.Equal ("Menu", Application.loadedLevelName);
	}
}
