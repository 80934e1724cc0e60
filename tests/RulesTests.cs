/*
 * Checks single rules without a full level: saved progress read at launch, MenuManager.ShowMenu,
 * the dictionary shuffle and the hint pooler. Launch resets the engine with NewScene, which also
 * drops the cached PlayerPrefs, so GeneralSettings.Load reads the file named by PLAYERPREFS_FILE.
 * NewPrefsFile gives each test a file of its own, so saved values from one test never reach
 * another.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The game keeps static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The rules the jobs rest on.</summary>
public class RulesTests
{
	/// <summary>A new launch on a PlayerPrefs file of its own.</summary>
	internal static void Launch(string prefsFile)
	{
		// The variable must be set before GeneralSettings.Load; NewScene empties the PlayerPrefs
		// cache, so the next read loads from this path.
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefsFile);
		Engine.NewScene();
		GeneralSettings.Load();
	}

	internal static string NewPrefsFile()
	{
		// A new GUID on each call; the file is not created here, and PlayerPrefs treats a missing
		// file as no saved values.
		return Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
	}

	[Fact]
	public void SavedProgressIsReadBackAtTheNextLaunch()
	{
		string prefs = NewPrefsFile();
		Launch(prefs);
		Assert.Equal(GeneralSettings.FIRST_COINS, GeneralSettings.coins);
		Assert.All(GeneralSettings.gameNumberInLevel.Concat(GeneralSettings.world2GameNumberInLevel), n => Assert.Equal(1, n));

		// Set and saved in one run, then read back after a relaunch; Save writes the whole cache
		// as key=value lines.
		PlayerPrefs.SetInt("coins", 40);
		PlayerPrefs.SetInt("levelTwoGameNumber", 3);
		PlayerPrefs.SetInt("pointsInLevelThreeTA", 700);
		PlayerPrefs.SetInt("levelTenGameNumber", 6);
		PlayerPrefs.SetInt("pointsInLevelTenTA", 500);
		PlayerPrefs.Save();
		Launch(prefs);

		Assert.Equal(40, GeneralSettings.coins);
		// levelTwoGameNumber lands at index 1 of gameNumberInLevel, pointsInLevelThreeTA at
		// points[4], and the level Ten keys at indices 8 and 9 of the world-2 arrays.
		Assert.Equal(new[] { 1, 3, 1, 1, 1, 1, 1, 1, 1 }, GeneralSettings.gameNumberInLevel);
		Assert.Equal(700, GeneralSettings.points[4]);
		Assert.Equal(6, GeneralSettings.world2GameNumberInLevel[8]);
		Assert.Equal(500, GeneralSettings.world2Points[9]);
	}

	[Fact]
	public void ShowMenuShowsOneMenuAndHidesTheOthers()
	{
		Launch(NewPrefsFile());
		MenuManager menuManager = new GameObject("MenuManager").AddComponent<MenuManager>();
		menuManager.disabledObjects = new[] { new GameObject("Pause"), new GameObject("GamePlay"), new GameObject("HighScore") };

		menuManager.ShowMenu(menuManager.disabledObjects[1]);

		Assert.Equal(new[] { false, true, false }, menuManager.disabledObjects.Select(menu => menu.activeSelf));
	}

	[Fact]
	public void ShuffleKeepsEveryEntry()
	{
		// The check sorts both dictionaries by key, so it passes whatever order the shuffle gives.
		Dictionary<string, string> words = Enumerable.Range(1, 42).ToDictionary(i => "Object_" + i, i => "word " + i);

		Dictionary<string, string> shuffled = Randomness.ShuffleStringsDictionary(words);

		Assert.NotSame(words, shuffled);
		Assert.Equal(words.OrderBy(entry => entry.Key), shuffled.OrderBy(entry => entry.Key));
	}

	[Fact]
	public void PoolerGivesItsHiddenMarkersThenRunsOut()
	{
		Launch(NewPrefsFile());
		GameObject pool = new GameObject("HintPooler");
		pool.AddComponent<HintObjectPooler>();
		for (int i = 0; i < 2; i++)
		{
			// The markers exist as inactive children before StartScene; while the scene is
			// loading, no Awake runs, so the pooler wakes only after both are in place.
			GameObject marker = new GameObject("Hint");
			marker.transform.SetParent(pool.transform);
			marker.SetActive(false);
		}
		Engine.StartScene();

		// Each marker handed out is activated, so it is not handed out again, and a third request
		// gets null.
		for (int i = 0; i < 2; i++)
			HintObjectPooler.instance.GetPooledObject().SetActive(true);

		Assert.Null(HintObjectPooler.instance.GetPooledObject());
	}
}
