/*
 * Base for the test classes here: it gives each test a fresh save file and cleared input and
 * analytics, and wraps Host so that a test starts the scene and feeds it command lines.
 */
using System;
using System.IO;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the scene the example builds, with a save file of its own.
public abstract class GameTest
{
	protected GameTest()
	{
		// xUnit builds a new instance for each test, so each test gets its own temporary prefs
		// file; the variable is process-wide, which is why the tests must not run in parallel.
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs"));
		CrossPlatformInputManager.SetAxis("Horizontal", 0);
		CrossPlatformInputManager.SetAxis("Vertical", 0);
		// Only the events of this test are kept in the list.
		Analytics.Flurry.Instance.events.Clear();
	}

	protected static GameController Game { get { return GameController.Instance; } }
	protected static PlayerData Data { get { return Game.playerData; } }
	protected static Transform Player { get { return Game.pltr; } }
	protected static void Run(params string[] lines) { foreach (var line in lines) Host.Execute(line); }
	// Starts the game past the intro.
	protected static void Play(params string[] lines)
	{
		Host.Start();
		Run("GameController SwitchIntro false");
		Run(lines);
	}
	protected static T Get<T>(string name) { return Host.Find(name).GetComponent<T>(); }
	protected static bool Shown(string name) { var go = Host.Find(name); return go != null && go.activeInHierarchy; }
	protected static int Count(ItemType type) { return RecipesWindow.Have(type); }
}
