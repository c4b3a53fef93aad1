/*
 * Checks the bonuses of a level: the combo for swiping over many viruses, the fire wall and
 * anti-virus charges, and how charges are earned and stored per mode. Each test starts through
 * Play.Fresh, enters a level through the menu, sets every path's spawn mix with Paths, and drives
 * taps, swipes and waits through Play.Do.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class BonusTests
{
	/// <summary>
	/// Storing Unlock as 6 makes levels 001 to 006 selectable before the given Download level is
	/// entered.
	/// </summary>
	static Points Download (string level)
	{
		Fresh (() => PlayerPrefs.SetInt ("Unlock", 6));
		return Level ("Download", level);
	}

	[Fact]
	public void SwipeOverManyVirusesAddsTheComboChargeAndEffect ()
	{
		Points p = Download ("004");
		Paths (100, 0);
		foreach (PathController path in All<PathController> ())
			path.timeToSpawn = 0.3f;
		Do ("click Play", "wait 5", "swipe -10 0 8 0");
		int n = p.countVirusKilled;
		Assert.True (n >= 10);
		// Worked number: 11 viruses killed in the swipe are expected to give a combo bonus of 11 ×
		// ceil(11 / 2) = 11 × 6 = 66.
		Assert.Equal (n * (int)System.Math.Ceiling (n / 2.0), p.bonusVirus);
		Assert.Equal (7, Find<BonusFireWall> ().countFireWalls + Find<BonusAntiVirus> ().countAntiVirus);
		Assert.NotNull (Named ("BonusEffect"));
		Do ("wait 1.1");
		Assert.Null (Named ("BonusEffect"));

		// Half the spawns are now packets, and a swipe that also kills packets is expected to add
		// no combo bonus, even though it kills at least two more viruses.
		Paths (50, 0);
		Do ("wait 5");
		int bonus = p.bonusVirus, viruses = p.countVirusKilled;
		Do ("swipe -10 0 8 0");
		Assert.True (p.countBitKilled > 0 && p.countVirusKilled >= viruses + 2);
		Assert.Equal (bonus, p.bonusVirus);
	}

	[Fact]
	public void FireWallBlowsUpVirusesCountsDownAndGoes ()
	{
		Points p = Download ("001");
		Do ("click Play");
		Paths (100, 0);
		Do ("tap FireWallBonus", "tap FireWallBonus");
		FireWallController wall = Find<FireWallController> ();
		Assert.Single (All<FireWallController> ());
		Assert.Equal ("2", Text ("FireWalls"));
		Until (() => p.countVirusKilled >= 2);
		Assert.Equal (0, p.countVirus);
		Do ("swipe 0 1 2 1");
		Assert.Equal (2, wall.transform.position.x, 1);
		Until (() => wall.timer <= 4.5f);
		// Worked number: at a timer of 4.5 the index is floor(5.5) = 5, so the particles must show
		// the sixth material.
		Assert.Same (wall.materials [Mathf.FloorToInt (wall.timer + 1)], wall.GetComponentInChildren<ParticleSystem> ().renderer.material);
		Until (() => wall.timer <= 0);
		Assert.False (wall.collider2D.enabled);
		Do ("wait 3.1");
		Assert.True (wall == null);

		Find<BonusFireWall> ().fireWallPrefab.GetComponent<FireWallController> ().fireWallLife = -1;
		Until (() => !Find<BonusFireWall> ().isOn);
		Do ("tap FireWallBonus", "click Pause", "wait 0.1", "click Resume", "wait 11");
		Assert.NotNull (Find<FireWallController> ());
	}

	[Fact]
	public void AntiVirusClearsCountedVirusesOnlyWithAChargeAndSomethingToClear ()
	{
		Fresh (() => PlayerPrefs.SetInt ("BonusAntiVirus_Download", 1));
		Points p = Level ("Download", "001");
		BonusAntiVirus bonus = Find<BonusAntiVirus> ();
		Do ("click Play", "tap AntiVirusBonus");
		Assert.Equal (1, bonus.countAntiVirus);
		Paths (100, 0);
		Until (() => p.countVirus >= 2);
		Do ("tap AntiVirusBonus");
		Assert.Equal (0, p.countVirus + p.valueVirus);
		Assert.Equal (0, bonus.countAntiVirus);
		Assert.Equal ("", Text ("AntiViruses"));
		Until (() => p.countVirus >= 1);
		Do ("tap AntiVirusBonus");
		Assert.True (p.countVirus >= 1);
	}

	[Fact]
	public void ChargesAreEarnedAtGrowingThresholdsAndStoredPerMode ()
	{
		Points p = Download ("001");
		Do ("click Play");
		Paths (0, 0);
		// Worked number: starting from a threshold of 300, reaching four charges is expected to
		// leave the threshold at 450.
		p.nextFireWall = 300;
		BonusFireWall fireWalls = Find<BonusFireWall> ();
		Until (() => fireWalls.countFireWalls == 4);
		Assert.Equal (450, p.nextFireWall);
		Do ("click Pause", "click Menu");
		Assert.Equal (4, PlayerPrefs.GetInt ("BonusFireWall_Download"));
		Do ("click Download", "click 001", "wait 0.02");
		Assert.Equal ("4", Text ("FireWalls"));

		Do ("click Menu", "click Survival", "click 001", "wait 0.02");
		Find<BonusFireWall> ().countFireWalls = 0;
		Do ("click Menu");
		Assert.InRange (PlayerPrefs.GetInt ("BonusFireWall_Survival"), 3, 5);
		Assert.Equal (4, PlayerPrefs.GetInt ("BonusFireWall_Download"));
	}
}
