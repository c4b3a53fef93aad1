/*
 * Plays levels end to end as a player would: objectives before play, how packets, viruses and
 * trojans move the download bar, taps, winning, losing, pause, retry, Survival mode and ads. Each
 * test starts clean through Play.Fresh, usually with Unlock set, enters a level from the menu,
 * sets every path's spawn mix with Paths and waits with Until for the state it checks.
 */
using System.Linq;
using GoogleMobileAds.Common;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class GameTests
{
	/// <summary>
	/// Unlock defaults to 6 so every level up to 006 can be chosen; VirusLimitFailsTheLevel passes
	/// 2 to check that a failed level leaves it unchanged.
	/// </summary>
	static Points Download (string level, int unlock = 6)
	{
		Fresh (() => PlayerPrefs.SetInt ("Unlock", unlock));
		return Level ("Download", level);
	}

	[Fact]
	public void LevelStartShowsObjectivesAndWaitsForPlay ()
	{
		Points p = Download ("002");
		Assert.True (p.isPaused);
		Assert.True (p.level.activeSelf);
		// For level 002 the objectives read a 50 000 goal, 12 packets, a limit of 5 viruses, a
		// dash for kills and the level id, each label trimmed by Play.Text.
		Assert.Equal (new[] { "50 000", "12", "5", "-", "002" }, new[] { "ObjectiveDownload", "ObjectivePackets", "ObjectiveViruses", "ObjectiveKilled", "ObjectiveLevel" }.Select (Text));
		Assert.True (p.DownloadBar.activeSelf);
		Vector3 background = Find<LocationBacground> ().transform.position;
		Assert.True (background.x >= -2 && background.x <= 2 && background.y >= -1 && background.y <= 1 && background.z == 1);
		Do ("wait 3");
		Assert.Empty (All<BajtLive> ());
		Do ("click Play", "wait 3");
		Assert.False (p.level.activeSelf);
		Assert.NotEmpty (All<BajtLive> ());
	}

	[Fact]
	public void PacketsFillTheBarVirusesTakeFromItTrojansDrainIt ()
	{
		Points p = Download ("004");
		Do ("click Play");
		Paths (0, 0);
		Until (() => p.countBit >= 3);
		// With only packets spawning, the bar is expected at 100 per packet, so three packets give
		// 300.
		Assert.Equal (100 * p.countBit, p.countBitSlider.value);
		string packets = p.countBit.ToString ();
		Do ("wait 0.02");
		Assert.Equal (packets, Text ("Packets"));
		Paths (100, 0);
		Until (() => p.countVirus >= 1);
		Assert.Equal (p.valueBit - p.valueVirus, p.countBitSlider.value);
		Paths (100, 100);
		Until (() => p.countTrueVirus >= 1);
		// Rearranged, the next frame must lower the bar by exactly valueTrueVirus: with the bar at
		// 500 and valueTrueVirus 20, the check expects 480.
		float bar = p.countBitSlider.value - p.valueTrueVirus - p.valueBit + p.valueVirus;
		Do ("wait 0.02");
		Assert.Equal (bar + p.valueBit - p.valueVirus, p.countBitSlider.value);
		Assert.Equal ("1", Text ("Trojans"));
	}

	[Fact]
	public void TappedPacketOrVirusIsDestroyedAndCountedWithItsSoundWhenEffectsAreOn ()
	{
		Points p = Download ("001");
		Do ("click Play");
		Until (() => GameObject.FindGameObjectWithTag ("Bajt") != null);
		BajtLive packet = GameObject.FindGameObjectWithTag ("Bajt").GetComponent<BajtLive> ();
		Do ("tap Bajt");
		Assert.False (packet.isLive);
		Assert.Equal (1, p.countBitKilled);
		Assert.True (packet.GetComponent<AudioSource> ().isPlaying);
		Do ("wait 1.1");
		// The stub's == makes a destroyed object equal null, so this shows the packet was removed
		// about a second after the tap.
		Assert.True (packet == null);

		Do ("click Pause", "click Sound", "click Resume");
		Paths (100, 0);
		Until (() => GameObject.FindGameObjectWithTag ("Virus") != null);
		BajtLive virus = GameObject.FindGameObjectWithTag ("Virus").GetComponent<BajtLive> ();
		Do ("tap Virus");
		Assert.False (virus.isLive);
		Assert.Equal (1, p.countVirusKilled);
		Assert.False (virus.GetComponent<AudioSource> ().isPlaying);
	}

	[Fact]
	public void WinShowsTheResultsStoresTheHighScoreAndUnlocksTheNextLevel ()
	{
		Fresh (() => PlayerPrefs.SetInt ("HighScore_001_Download", 50));
		Points p = Level ("Download", "001");
		Do ("click Play");
		Paths (0, 0);
		Until (() => p.levelComplete.activeSelf);
		Assert.DoesNotContain (All<BajtLive> (), b => b.transform.position.x < 8);
		// Worked number: 50 packets and 2 viruses killed, with nothing lost and no bonus, give 50
		// × 10 + 2 × 15 = 530.
		int score = p.countBit * 10 + (p.countVirusKilled + p.countTrueVirusKilled) * 15 - p.countBitKilled * 20 - p.countVirus * 30 + p.bonusVirus * p.bonusValueVirus;
		// The format groups digits in threes with spaces and Trim drops the leading ones, so 50000
		// reads 50 000.
		Assert.Equal (new[] { "001", score.ToString ("### ### ###").Trim (), "50", p.valueBit.ToString ("### ### ###").Trim () },
			new[] { "CompleteLevel", "ScoreValue", "HighScoreValue", "DownloadedData" }.Select (Text));
		Assert.Equal (score, PlayerPrefs.GetInt ("HighScore_001_Download"));
		Assert.Equal (2, PlayerPrefs.GetInt ("Unlock"));
		Do ("click Next");
		Assert.Equal ("002", PlayerPrefs.GetString ("NowLevel"));
		Assert.Equal ("002", Text ("ObjectiveLevel"));
	}

	[Fact]
	public void TheLastLevelOffersNoNextLevel ()
	{
		Points p = Download ("006");
		Do ("click Play");
		p.maxBits = 2;
		Paths (0, 0);
		Until (() => p.levelComplete.activeSelf);
		// Button.Press in the stub ignores a disabled button, so the click on Next leaves the
		// level id and the complete panel as they were.
		Assert.False (GameObject.FindGameObjectWithTag ("NextLevel").GetComponent<Button> ().enabled);
		Do ("click Next");
		Assert.Equal ("006", PlayerPrefs.GetString ("NowLevel"));
		Assert.True (p.levelComplete.activeSelf);
	}

	[Fact]
	public void VirusLimitFailsTheLevel ()
	{
		Points p = Download ("002", 2);
		Do ("click Play");
		Paths (100, 0);
		Until (() => p.levelFail.activeSelf);
		// Failing needs viruses and trojans together to reach 5, the limit shown for level 002.
		Assert.True (p.countVirus + p.countTrueVirus >= 5);
		Assert.False (p.levelComplete.activeSelf);
		Assert.Equal ("002", Text ("FailLevel"));
		Assert.Equal (2, PlayerPrefs.GetInt ("Unlock"));
	}

	[Fact]
	public void PauseShowsObjectivesAndResumes ()
	{
		Points p = Download ("001");
		Do ("click Play", "wait 3", "click Pause");
		Assert.True (p.isPaused);
		Assert.Equal ("001", Text ("PausedLevel"));
		Vector3 before = All<BajtLive> ().First ().transform.position;
		// A second waited while paused must not move any packet, while resuming further down must
		// move them.
		Do ("wait 1", "click ShowObjectives");
		Assert.Equal (before, All<BajtLive> ().First ().transform.position);
		Assert.True (p.level.activeSelf && p.b_OK.activeSelf && !p.b_Play.activeSelf && !p.b_Menu.activeSelf);
		Do ("click OK");
		Assert.False (p.level.activeSelf);
		Do ("click Resume", "wait 0.1");
		Assert.False (p.isPaused || p.levelPaused.activeSelf);
		Assert.NotEqual (before, All<BajtLive> ().First ().transform.position);
	}

	[Fact]
	public void RetryRestartsTheLevelAndMenuGoesBack ()
	{
		Points p = Download ("001");
		Do ("click Play");
		Until (() => p.countBit >= 2);
		Do ("click Pause", "click Retry");
		Assert.Equal (0, p.countBit);
		Assert.Equal (0, p.countBitSlider.value);
		Assert.True (p.level.activeSelf && !p.levelPaused.activeSelf);
		Assert.Empty (All<BajtLive> ());
		Do ("click Menu");
		Assert.Equal ("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void SurvivalSpeedsUpAndEndsOnTheCompletePanel ()
	{
		Fresh ();
		Points p = Level ("Survival", "001");
		Assert.Equal ("001s", p.nrLevel);
		Assert.False (p.DownloadBar.activeSelf);
		Do ("click Play");
		Paths (100, 0);
		Until (() => p.gameOver);
		// Every path has sped up past 4 by the time gameOver holds; a Survival run then ends on
		// the complete panel with no next level.
		Assert.True (All<PathController> ().All (c => c.speed > 4));
		Until (() => p.levelComplete.activeSelf);
		Assert.Equal ("0", Text ("ScoreValue"));
		Assert.False (GameObject.FindGameObjectWithTag ("NextLevel").GetComponent<Button> ().enabled);
	}

	[Fact]
	public void BannerShowsWhilePlayingAndTheInterstitialOnceOnEveryFifthLevel ()
	{
		Points p = Download ("005");
		Assert.True (DeviceAdClient.LastInterstitial.Shown);
		Assert.Equal (1, DeviceAdClient.LastInterstitial.Shows);
		Assert.False (DeviceAdClient.LastBanner.Shown);
		Do ("click Play", "wait 0.1");
		Assert.True (DeviceAdClient.LastBanner.Shown);
		// Retrying and playing again must not show the interstitial a second time, and pausing
		// hides the banner.
		Do ("click Pause", "click Retry", "click Play", "wait 0.1");
		Assert.Equal (1, DeviceAdClient.LastInterstitial.Shows);
		Do ("click Pause");
		Assert.False (DeviceAdClient.LastBanner.Shown);

		// Level 004 is not a multiple of five, so no interstitial is expected.
		Download ("004");
		Assert.Equal (0, DeviceAdClient.LastInterstitial.Shows);
	}
}
