// The start: does the host's part that Unity does for the game, and no more. It builds the scenes
// and prefabs in code as the editor would hold them, loads "Splash", and turns typed commands into
// frames, touches and button presses.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Example
{
	/// <summary>
	/// Seconds per simulated frame. "wait" turns seconds into frames with this value, so "wait 1"
	/// runs Math.Round(1 / 0.02) = 50 frames.
	/// </summary>
	public const float FrameTime = 0.02f;
	/// <summary>
	/// Prefabs fills these once per Start, before the first scene loads. Menu reads levelButton,
	/// Game reads bonusEffect and fireWall, and Path reads the three packet bodies.
	/// </summary>
	static GameObject levelButton, bonusEffect;
	static Rigidbody2D bajt, virus, trueVirus, fireWall;

	public static void Main ()
	{
		Start ();
		string line;
		// Runs until input ends or Application.Quit sets Engine.Quit. Run's replies carry their
		// own newlines, so Write adds none and a silent command prints nothing.
		while (!Engine.Quit && (line = Console.ReadLine ()) != null)
			Console.Write (Run (line));
	}

	/// <summary>Registers the scenes and prefabs, then loads "Splash".</summary>
	public static void Start ()
	{
		// Restart drops any loaded scene and sets Engine.Scene to null. Engine.Register does
		// nothing while no scene is set, and that is the state Prefabs runs in.
		Engine.Restart ();
		Prefabs ();
		Engine.AddScene ("Splash", Splash);
		Engine.AddScene ("Menu", Menu);
		// Game is the one gameplay scene and is registered only under "001". Engine.Load indexes
		// the scene table directly, so a name not added here throws KeyNotFoundException.
		Engine.AddScene ("001", Game);
		Engine.Load ("Splash");
	}

	public static string Run (string line)
	{
		string[] w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		// Every word after the command is parsed with the invariant culture, so "0.5" works under
		// any locale, and a word that fails gives NaN. Example: "swipe 0 0 1 x" gives {0, 0, 1,
		// NaN}, so numbers is false and the command is unknown.
		float[] n = w.Skip (1).Select (s => float.TryParse (s, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : float.NaN).ToArray ();
		bool numbers = n.Length > 0 && n.All (f => !float.IsNaN (f));
		// A blank line has no words, so FirstOrDefault is null. Cases are tried in order and the
		// first whose guard holds wins, so "tap 3" skips the two-number tap and looks up the tag
		// "3".
		switch (w.FirstOrDefault ()) {
		case null:
			return "";
		case "wait" when numbers && n.Length == 1:
			// Math.Round rounds halves to even: "wait 0.05" is 2.5 frames and runs 2, and a
			// negative wait runs none.
			Frames ((int)Math.Round (n [0] / FrameTime));
			return "";
		case "tap" when numbers && n.Length == 2:
			Swipe (n [0], n [1], n [0], n [1]);
			return "";
		case "tap" when n.Length == 1:
			// Only the first object found with that tag is tapped, at its transform position.
			GameObject target = GameObject.FindGameObjectWithTag (w [1]);
			if (target == null)
				return $"nothing tagged {w [1]}\n";
			Swipe (target.transform.position.x, target.transform.position.y, target.transform.position.x, target.transform.position.y);
			return "";
		case "swipe" when numbers && n.Length == 4:
			Swipe (n [0], n [1], n [2], n [3]);
			return "";
		// The line is split on spaces, so a name or label containing a space can never be matched.
		case "click" when w.Length == 2:
			return Click (w [1]);
		case "show" when w.Length == 1:
			return Show ();
		}
		return $"unknown command: {line}\n";
	}

	static void Frames (int count, params Touch[] touches)
	{
		for (int i = 0; i < count && !Engine.Quit; i++)
			Engine.Frame (FrameTime, touches);
	}

	// One touch that begins at the first point and ends at the second, moving over frames.
	static void Swipe (float x1, float y1, float x2, float y2)
	{
		// One step per 0.25 units, at least one. From (0, 0) to (1, 0) the distance is 1, which
		// gives 4 steps and 6 frames: Began at x 0, Moved at 0.25, 0.5, 0.75 and 1, then Ended at
		// 1 because k is clamped. A tap has length 0, so it takes 3 frames at one point.
		int steps = Math.Max (1, (int)Math.Ceiling (Math.Sqrt ((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1)) / 0.25));
		for (int i = 0; i <= steps + 1; i++) {
			float k = Math.Min (i, steps) / (float)steps;
			TouchPhase phase = i == 0 ? TouchPhase.Began : i > steps ? TouchPhase.Ended : TouchPhase.Moved;
			// Each frame carries only this touch. Engine.Frame clears Input.touches at the frame's
			// end, so the touch does not linger into a later wait.
			Frames (1, new Touch { position = new Vector2 (x1 + (x2 - x1) * k, y1 + (y2 - y1) * k), phase = phase });
		}
	}

	// Presses the active button of that name or label, or flips the active toggle of that name.
	static string Click (string name)
	{
		Button[] buttons = UnityEngine.Object.FindObjectsOfType<Button> ();
		// Object names are searched before label texts, so a button named X wins over one only
		// labelled X. A toggle is matched by name only and is used only when no button matches.
		Button button = buttons.FirstOrDefault (b => b.name == name) ?? buttons.FirstOrDefault (b => b.GetComponentInChildren<Text> ()?.text == name);
		Toggle toggle = UnityEngine.Object.FindObjectsOfType<Toggle> ().FirstOrDefault (t => t.name == name);
		if (button != null)
			button.Press ();
		else if (toggle != null)
			toggle.isOn = !toggle.isOn;
		else
			return $"no button or toggle named {name}\n";
		// One frame follows, so Update runs and any scene change the click asked for through
		// Application.LoadLevel is carried out at that frame's end.
		Frames (1);
		return "";
	}

	static string Show ()
	{
		var s = new StringBuilder ($"scene: {Application.loadedLevelName}\n");
		foreach (Text t in UnityEngine.Object.FindObjectsOfType<Text> ()) {
			Toggle toggle = t.GetComponentInParent<Toggle> ();
			Button button = t.GetComponentInParent<Button> ();
			// A parent toggle decides the state before a parent button, and a button is marked
			// only when disabled. Newlines in the text are flattened so each Text takes one output
			// line.
			string state = toggle != null ? (toggle.isOn ? " (on)" : " (off)") : button != null && !button.enabled ? " (disabled)" : "";
			s.Append ($"{t.name}: {t.text.Replace ("\n", " ")}{state}\n");
		}
		// Only objects with a tag other than "Untagged" are listed. Make defaults to "Untagged",
		// so plain UI objects stay out.
		foreach (GameObject g in UnityEngine.Object.FindObjectsOfType<Transform> ().Select (t => t.gameObject).Where (g => g.tag != "Untagged"))
			s.Append ($"{g.tag} {g.name} {g.transform.position}\n");
		return s.ToString ();
	}

	// Scene and prefab data, as the editor would hold it. Art is a blank placeholder.

	static GameObject Make (string name, Transform parent = null, string tag = "Untagged", float x = 0, float y = 0, float z = 0)
	{
		// SetParent with false keeps local values, and localPosition is set after it, so x, y and
		// z are relative to the parent; with no parent they are world coordinates.
		var g = new GameObject (name) { tag = tag };
		g.transform.SetParent (parent, false);
		g.transform.localPosition = new Vector3 (x, y, z);
		return g;
	}

	static Text Label (string name, Transform parent, string text = "")
	{
		Text t = Make (name, parent).AddComponent<Text> ();
		t.text = text;
		return t;
	}

	/// <summary>
	/// Returns the label, not the Button. The label's text is the name, so Click finds it either
	/// way, and callers reach the button object through transform.parent, as Game does for b_Play.
	/// A null click adds no listener.
	/// </summary>
	static Text Btn (string name, Transform parent, UnityAction click, string tag = "Untagged")
	{
		GameObject g = Make (name, parent, tag);
		Button b = g.AddComponent<Button> ();
		if (click != null)
			b.onClick.AddListener (click);
		return Label (name, g.transform, name);
	}

	static Toggle Tog (string name, Transform parent, UnityAction<bool> change)
	{
		GameObject g = Make (name, parent);
		Label (name, g.transform, name);
		Toggle t = g.AddComponent<Toggle> ();
		t.onValueChanged.AddListener (change);
		return t;
	}

	/// <summary>
	/// Every panel gets a GetLanguage bound to the scene's Textes object.
	/// </summary>
	static GameObject Panel (string name, Transform parent, Textes textes)
	{
		GameObject g = Make (name, parent);
		g.AddComponent<GetLanguage> ().textes = textes;
		return g;
	}

	static AudioClip Clip (string name, float length) => new AudioClip { name = name, length = length };

	static Collider2D Box (GameObject g, float width, float height, bool trigger = false)
	{
		Collider2D c = g.AddComponent<Collider2D> ();
		c.size = new Vector2 (width, height);
		c.isTrigger = trigger;
		return c;
	}

	static ParticleSystem Particles (GameObject g, bool playOnAwake = false)
	{
		ParticleSystem p = g.AddComponent<ParticleSystem> ();
		p.playOnAwake = playOnAwake;
		return p;
	}

	static void Camera () => Make ("Main Camera", null, "MainCamera", 0, 0, -10).AddComponent<Camera> ();

	static void Splash ()
	{
		Camera ();
		Make ("Fade").AddComponent<Fade> ().splash = Make ("Splash").AddComponent<Image> ();
	}

	// The AntyController with its music, and the language, sound and music toggles in the given panel.
	static AntyController Anty (Transform options, Textes textes)
	{
		GameObject g = Make ("AntyController");
		g.AddComponent<AudioSource> ();
		AntyController anty = g.AddComponent<AntyController> ();
		anty.soundClips = new[] { Clip ("Music1", 120), Clip ("Music2", 150) };
		// Sound effects and music start off. The Sound and Music toggles below ignore their new
		// value and just call SoundXFOnOff and PlayMusic.
		anty.isSoundFX = false;
		anty.isMusic = false;
		string[] codes = { "EN", "PL", "DE" };
		var languages = new Toggle[3];
		for (int i = 0; i < 3; i++) {
			string code = codes [i];
			// code is a per-iteration copy, so each handler keeps its own language. The handler
			// reads the languages array only when it fires, after the loop has filled all three
			// entries. Switching one toggle on turns the other two off, and their false values
			// stop at the if (on) guard, so only the chosen code reaches ChangeLanguage.
			languages [i] = Tog (code, options, on => {
				if (on) {
					textes.ChangeLanguage (code);
					foreach (Toggle other in languages.Where (t => t.name != code))
						other.isOn = false;
				}
			});
		}
		anty.toggle_EN = languages [0];
		anty.toggle_PL = languages [1];
		anty.toggle_DE = languages [2];
		anty.image_Sound = Tog ("Sound", options, on => anty.SoundXFOnOff ());
		anty.image_Music = Tog ("Music", options, on => anty.PlayMusic ());
		anty.textVersion = Label ("Version", options);
		anty.sVersion = "1.0";
		return anty;
	}

	static void Menu ()
	{
		Camera ();
		Textes textes = Make ("Textes").AddComponent<Textes> ();
		Transform canvas = Make ("Canvas").transform;
		// All three panels share one canvas. choice and options are switched off at the end, after
		// their children exist, so only LevelMenu starts active.
		GameObject menu = Panel ("LevelMenu", canvas, textes), choice = Panel ("LevelChoice", canvas, textes), options = Panel ("LevelOptions", canvas, textes);
		AntyController anty = Anty (options.transform, textes);
		anty.levelMenu = menu;
		anty.levelChoice = choice;
		anty.levelOptions = options;
		textes.tTitle = Label ("Title", menu.transform);
		textes.tSelectMode = Label ("SelectMode", menu.transform);
		textes.tDownloads = Btn ("Download", menu.transform, () => anty.Mode ("_Download"));
		textes.tSurvival = Btn ("Survival", menu.transform, () => anty.Mode ("_Survival"));
		textes.tOptions = Btn ("Options", menu.transform, () => anty.LevelOptions (true));
		textes.tExit = Btn ("Exit", menu.transform, anty.Exit);
		textes.tSelectLevel = Label ("SelectLevel", choice.transform);
		LoadLevel levels = Make ("Levels", choice.transform).AddComponent<LoadLevel> ();
		levels.levelNrPrefab = levelButton;
		// 6 and 1 match the six regular levels "001" to "006" and the single "001s" that Prefabs
		// registers. Game gives Points the same two numbers, so change them together.
		levels.maxLevel = 6;
		levels.maxLevelSurvive = 1;
		Btn ("Back", choice.transform, anty.LevelReset);
		textes.tCredits = Label ("Credits", options.transform);
		Btn ("Back", options.transform, () => anty.LevelOptions (false));
		choice.SetActive (false);
		options.SetActive (false);
	}

	static void Game ()
	{
		Camera ();
		Textes textes = Make ("Textes").AddComponent<Textes> ();
		Transform canvas = Make ("Canvas").transform;
		LocationBacground background = Make ("Background", null, "Untagged", 0, 0, 1).AddComponent<LocationBacground> ();
		background.xMin = -2;
		background.xMax = 2;
		background.yMin = -1;
		background.yMax = 1;
		Make ("AdMob").AddComponent<AdMob> ();

		// Each path's last waypoint lies at x 12, past this trigger at x 9, so packets that follow
		// a path to its end cross it.
		GameObject exit = Make ("Download", null, "Untagged", 9, 0);
		Box (exit, 1, 12, true);
		Points p = exit.AddComponent<Points> ();
		p.maxLevel = 6;
		p.maxLevelSurvive = 1;

		GameObject level = p.level = Panel ("Level", canvas, textes), paused = p.levelPaused = Panel ("Paused", canvas, textes);
		GameObject complete = p.levelComplete = Panel ("Complete", canvas, textes), fail = p.levelFail = Panel ("Fail", canvas, textes);
		AntyController anty = Anty (paused.transform, textes);
		anty.particleBonus = bonusEffect;

		Transform hud = Make ("Hud", canvas).transform;
		p.counterBit = Label ("KilledPackets", hud);
		p.counterBitPass = Label ("Packets", hud);
		p.counterVirusPass = Label ("Viruses", hud);
		p.counterTrueVirusPass = Label ("Trojans", hud);
		p.DownloadBar = Make ("DownloadBar", hud);
		p.countBitSlider = p.DownloadBar.AddComponent<Slider> ();
		textes.tPause = Btn ("Pause", hud, () => anty.LevelOptions (true));

		Transform t = level.transform;
		textes.tObjectives = Label ("Objectives", t);
		p.textLevelObjective = Label ("ObjectiveLevel", t);
		textes.tObjectivesWin = Label ("Win", t);
		textes.tHowManyDownloadToWin = Label ("DownloadToWin", t);
		p.objectiveSlider = Label ("ObjectiveDownload", t);
		textes.tHowManyBitsToWin = Label ("PacketsToWin", t);
		p.objectiveBits = Label ("ObjectivePackets", t);
		textes.tObjectivesLoose = Label ("Lose", t);
		textes.tHowManyVirusToLose = Label ("VirusesToLose", t);
		p.objectiveViruses = Label ("ObjectiveViruses", t);
		textes.tHowManyBitsToLose = Label ("KilledToLose", t);
		p.objectiveBitKill = Label ("ObjectiveKilled", t);
		textes.tAbout = Label ("Help", t);
		textes.tPakiet = Label ("HelpPacket", t);
		textes.tWirus = Label ("HelpVirus", t);
		textes.tTrojan = Label ("HelpTrojan", t);
		textes.tFirewall = Label ("HelpFirewall", t);
		textes.tSzczepionka = Label ("HelpAntivirus", t);
		textes.tPlay = Btn ("Play", t, () => p.LevelGame (false));
		// Btn returns the label, so its parent is the button object that Points stores.
		p.b_Play = textes.tPlay.transform.parent.gameObject;
		p.b_OK = Btn ("OK", t, () => p.LevelObiectivesFromPause (false)).transform.parent.gameObject;
		textes.tMenu = Btn ("Menu", t, () => p.LoadNextLevel ("Menu"));
		p.b_Menu = textes.tMenu.transform.parent.gameObject;
		// OK starts hidden, so the objectives panel opens with Play and Menu as its only buttons.
		p.b_OK.SetActive (false);

		t = paused.transform;
		p.textLevelPausel = Label ("PausedLevel", t);
		textes.tResume = Btn ("Resume", t, () => anty.LevelOptions (false));
		textes.tObjectivesMenu = Btn ("ShowObjectives", t, () => p.LevelObiectivesFromPause (true));
		Btn ("Retry", t, () => p.InitReset (true));
		Btn ("Menu", t, () => p.LoadNextLevel ("Menu"));

		t = complete.transform;
		textes.tLevelComplete = Label ("LevelComplete", t);
		p.textLevelComplet = Label ("CompleteLevel", t);
		textes.tDownload = Label ("Downloaded", t);
		p.vinerDownload = Label ("DownloadedData", t);
		textes.tDownloadVirus = Label ("PassedViruses", t);
		p.vinerDownloadViruses = Label ("PassedVirusesCount", t);
		textes.tDestroyData = Label ("DestroyedPackets", t);
		p.vinerKiledData = Label ("DestroyedPacketsData", t);
		textes.tDestroyVirus = Label ("DestroyedViruses", t);
		p.vinerKiledViruses = Label ("DestroyedVirusesCount", t);
		textes.tScore = Label ("Score", t);
		p.vinerScore = Label ("ScoreValue", t);
		textes.tHighScore = Label ("HighScore", t);
		p.vinerHighScore = Label ("HighScoreValue", t);
		textes.tYouSpeed = Label ("Speed", t);
		p.vinerSpeed = Label ("SpeedValue", t);
		// Next gets no listener here. Its "NextLevel" tag lets "tap NextLevel" and
		// FindGameObjectWithTag reach it.
		textes.tNext = Btn ("Next", t, null, "NextLevel");
		textes.tRetry = Btn ("Retry", t, () => p.InitReset (true));
		Btn ("Menu", t, () => p.LoadNextLevel ("Menu"));

		t = fail.transform;
		textes.tLevelFail = Label ("LevelFailed", t);
		p.textLevelFail = Label ("FailLevel", t);
		Btn ("Retry", t, () => p.InitReset (true));
		Btn ("Menu", t, () => p.LoadNextLevel ("Menu"));

		// The bonuses are tagged, so "tap FireWallBonus" and "tap AntiVirusBonus" touch them at
		// (-8, -5) and (-6, -5). Their particles play from first activation.
		GameObject fireWallBonus = Make ("BonusFireWall", null, "FireWallBonus", -8, -5);
		Box (fireWallBonus, 1, 1);
		Particles (fireWallBonus, true);
		BonusFireWall bonusFireWall = fireWallBonus.AddComponent<BonusFireWall> ();
		bonusFireWall.counterFireWall = Label ("FireWalls", fireWallBonus.transform);
		// The firewall prefab is the Rigidbody2D made in Prefabs, not a GameObject.
		bonusFireWall.fireWallPrefab = fireWall;

		GameObject antiVirusBonus = Make ("BonusAntiVirus", null, "AntiVirusBonus", -6, -5);
		Box (antiVirusBonus, 1, 1);
		Particles (antiVirusBonus, true);
		antiVirusBonus.AddComponent<AudioSource> ();
		BonusAntiVirus bonusAntiVirus = antiVirusBonus.AddComponent<BonusAntiVirus> ();
		bonusAntiVirus.counterAntiVirus = Label ("AntiViruses", antiVirusBonus.transform);
		bonusAntiVirus.particlesSystemWave = Particles (Make ("Wave", antiVirusBonus.transform));
		bonusAntiVirus.soundVaccineOn = Clip ("VaccineOn", 1);
	}

	static void Prefabs ()
	{
		levelButton = new GameObject ("LevelNr") { tag = "LevelNr" };
		levelButton.AddComponent<Button> ();
		Label ("Label", levelButton.transform);
		Make ("Lock", levelButton.transform);

		bonusEffect = new GameObject ("BonusEffect");
		Particles (bonusEffect, true);

		// The packet bodies must exist before the Level calls below, because Path copies bajt,
		// virus and trueVirus into each PathController when it is called.
		bajt = Packet ("Packet", "Bajt", 100);
		virus = Packet ("Virus", "Virus", 100);
		virus.GetComponent<BajtLive> ().isVirus = true;
		// Trojans carry 1 unit of data, against 100 for packets and viruses.
		trueVirus = Packet ("Trojan", "TrueVirus", 1);
		trueVirus.GetComponent<BajtLive> ().isTrueVirus = true;

		var wall = new GameObject ("FireWall") { tag = "FireWall" };
		wall.transform.localPosition = new Vector3 (0, 0, -1);
		fireWall = wall.AddComponent<Rigidbody2D> ();
		Box (wall, 1, 8, true);
		wall.AddComponent<AudioSource> ();
		wall.AddComponent<AudioSource> ();
		FireWallController controller = wall.AddComponent<FireWallController> ();
		controller.fireWallLife = 10;
		// Range(0, 11) yields 11 materials, Counter0 to Counter10, one for each value from 0 to
		// fireWallLife 10.
		controller.materials = Enumerable.Range (0, 11).Select (i => new Material { name = "Counter" + i }).ToArray ();
		controller.soundFirewallOn = Clip ("FirewallOn", 1);
		controller.soundFirewallBip = Clip ("FirewallBip", 0.5f);
		controller.soundFirewallDown = Clip ("FirewallDown", 1);
		GameObject counter = Make ("Counter", wall.transform);
		Particles (counter);
		counter.AddComponent<Renderer> ();

		// Objectives: download target, packets to win, viruses and killed packets to lose (-1: off).
		Level ("001", 1000, -1, -1, -1, Path (2, 10, 0), Path (-2, 10, 0));
		// Worked example: level 002 needs 50000 downloaded and 12 packets to win. It is lost at 5
		// viruses, has no killed-packet limit, and runs two paths at heights 2 and -2 with
		// percentVirus 25 and no trojans.
		Level ("002", 50000, 12, 5, -1, Path (2, 25, 0), Path (-2, 25, 0));
		Level ("003", 2000, -1, 6, -1, Path (2, 30, 30), Path (-2, 30, 30));
		Level ("004", 50000, 20, -1, 3, Path (3, 20, 20), Path (0, 30, 20), Path (-3, 20, 20));
		Level ("005", 3000, -1, 8, -1, Path (3, 30, 30), Path (0, 30, 30), Path (-3, 30, 30));
		Level ("006", 4000, 30, 8, 4, Path (3, 35, 40), Path (0, 35, 40), Path (-3, 35, 40));
		// Only this survival level passes a timeIncrement, 2 for each path.
		Level ("001s", 100000, -1, 10, -1, Path (2, 30, 30, 2), Path (-2, 30, 30, 2));
	}

	/// <summary>
	/// Returns the body because PathController takes its prefabs as Rigidbody2D. The BajtLive
	/// starts with an empty waypoint list.
	/// </summary>
	static Rigidbody2D Packet (string name, string tag, int data)
	{
		var g = new GameObject (name) { tag = tag };
		Rigidbody2D body = g.AddComponent<Rigidbody2D> ();
		Box (g, 1, 1);
		Particles (g);
		g.AddComponent<AudioSource> ();
		g.AddComponent<LensFlare> ();
		Make ("Sparkles", g.transform).AddComponent<Renderer> ();
		BajtLive b = g.AddComponent<BajtLive> ();
		b.packedData = data;
		b.Waypoints = new List<Transform> ();
		b.soundDestroy = new[] { Clip ("Blow", 0.5f) };
		return body;
	}

	// A path at height y: its spawn point, then waypoints running through the download trigger.
	static GameObject Path (float y, int percentVirus, int percentTrojan, float timeIncrement = 0)
	{
		// The path root is tagged "Path" and its children keep local x. Spawn sits at x -10 and
		// the waypoints at -4, 4 and 12, all at height y.
		GameObject g = Make ("Path", null, "Path", 0, y);
		PathController path = g.AddComponent<PathController> ();
		path.bajtPrefab = bajt;
		path.virusPrefab = virus;
		path.trueVirusPrefab = trueVirus;
		path.percentVirus = percentVirus;
		path.precentTrueVirus = percentTrojan;
		path.startSpawn = -1;
		path.timeToSpawn = 1.5f;
		path.speed = 4;
		path.timeIncrement = timeIncrement;
		Make ("Spawn", g.transform, "Untagged", -10);
		foreach (float x in new float[] { -4, 4, 12 })
			Make ("WayPoint", g.transform, "WayPoint", x);
		return g;
	}

	static void Level (string name, float download, int packets, int viruses, int killed, params GameObject[] paths)
	{
		var g = new GameObject ("Level" + name);
		LevelVariable v = g.AddComponent<LevelVariable> ();
		v.maxSliderValue = download;
		v.maxBits = packets;
		v.maxViruses = viruses;
		v.maxBitKill = killed;
		// The arguments are evaluated first, so the paths already exist at the root. SetParent
		// with false keeps their local positions, and the level root is at the origin, so their
		// heights are unchanged.
		foreach (GameObject path in paths)
			path.transform.SetParent (g.transform, false);
		// Resources.Load of this path returns this same root object.
		Engine.AddAsset ("Prefabs/Levels/" + name, g);
	}
}
