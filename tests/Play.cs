using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Drives the example's start the way a player does, from a clean first run.</summary>
static class Play
{
	public static void Fresh (Action prefs = null)
	{
		Engine.Restart ();
		PlayerPrefs.DeleteAll ();
		prefs?.Invoke ();
		PlayerPrefs.Save ();
		UnityEngine.Random.InitState (7);
		Example.Start ();
	}

	public static string Do (params string[] lines) => string.Concat (lines.Select (Example.Run));

	/// <summary>From the splash through the menu into a level of the mode, objectives shown.</summary>
	public static Points Level (string mode, string level)
	{
		Do ("wait 2.4", "click " + mode, "click " + level, "wait 0.02");
		return Find<Points> ();
	}

	public static T Find<T> () => UnityEngine.Object.FindObjectOfType<T> ();
	public static T[] All<T> () => UnityEngine.Object.FindObjectsOfType<T> ();
	public static GameObject Named (string name) => All<Transform> ().Select (t => t.gameObject).FirstOrDefault (g => g.name == name);
	public static string Text (string name) => All<UnityEngine.UI.Text> ().First (t => t.name == name).text.Trim ();

	public static void Paths (int percentVirus, int percentTrojan)
	{
		foreach (PathController p in All<PathController> ()) {
			p.percentVirus = percentVirus;
			p.precentTrueVirus = percentTrojan;
		}
	}

	/// <summary>Runs frames until the condition holds, at most the given seconds.</summary>
	public static void Until (Func<bool> done, float seconds = 60)
	{
		for (float t = 0; t < seconds && !done (); t += Example.FrameTime)
			Do ("wait 0.02");
		Assert.True (done (), "condition not reached in time");
	}
}
