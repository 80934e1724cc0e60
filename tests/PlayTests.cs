/*
 * Plays whole levels through LevelScene commands and checks what a player would see and what gets
 * saved. Each launch writes the given lines to a fresh PlayerPrefs file and points
 * PLAYERPREFS_FILE at it. Launch and Game are shared with RestOfPlayTests. Game reads a round's
 * GameObject by reflection, through the controller's games field.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The jobs, played through the example's scene and commands as a player would.</summary>
public class PlayTests
{
	/// <summary>Launches the level on a PlayerPrefs file holding the saved lines.</summary>
	internal static LevelScene Launch(string level, bool timeAttack, string prefsFile, params string[] saved)
	{
		// The file must be written and the variable set before LevelScene.Launch, since
		// PlayerPrefs reads PLAYERPREFS_FILE for its path each time it loads or saves.
		File.WriteAllLines(prefsFile, saved);
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefsFile);
		return LevelScene.Launch(level, timeAttack);
	}

	internal static GameObject Game(LevelScene scene, string name)
	{
		// GetField finds only public fields, so games and each round's field must stay public;
		// with a wrong name it returns null and the GetValue after it throws.
		object games = scene.controller.GetType().GetField("games").GetValue(scene.controller);
		return (GameObject)games.GetType().GetField(name).GetValue(games);
	}

	[Fact]
	public void StartingALevelShowsTheSavedRoundAndRunsTheClock()
	{
		LevelScene scene = Launch("One", false, RulesTests.NewPrefsFile(), "levelOneGameNumber=2");

		Assert.True(Game(scene, "game2").activeSelf);
		Assert.False(Game(scene, "game1").activeSelf);
		// The listed words in slot order; with levelOneGameNumber=2, game2 is the round shown, and
		// its four different listed words all come from its six.
		string[] listed = scene.ListTexts().Select(t => t.text).ToArray();
		Assert.Equal(4, listed.Distinct().Count());
		Assert.Subset(new[] { "Ship", "Buddha", "Snail", "Totem", "Hat", "Photo Camera" }.ToHashSet(), listed.ToHashSet());
		Assert.True(scene.sound.backgroundMusic.isPlaying);

		// The clock text is mm:ss and gains one second per second of play.
		scene.Run("wait 1");
		Assert.Equal("00:01", scene.timeText.text);
		scene.Run("wait 1");
		Assert.Equal("00:02", scene.timeText.text);
	}

	[Fact]
	public void PlayingARoundToTheWinSavesItAndTheNextLaunchGoesOn()
	{
		string prefs = RulesTests.NewPrefsFile();
		LevelScene scene = Launch("Three", false, prefs, "levelThreeGameNumber=2", "coins=30");
		string[] round = { "Dog", "Boxing Gloves", "Ship", "Hat", "Corn", "Fly" };

		// multiplier tracks the combo: 1 on the first find, one more on each find that comes at
		// once after the last, held at 6, so the six finds score 10000 × (1+2+3+4+5+6) = 210000.
		for (int found = 0, multiplier = 1; found < round.Length; found++, multiplier = Math.Min(multiplier + 1, 6))
		{
			string[] before = scene.ListTexts().Select(t => t.text).ToArray();
			string word = before.First(w => w != "");
			int score = scene.Score();

			Assert.Null(scene.Run("find " + word));

			Assert.Equal(score + 10000 * multiplier, scene.Score());
			string[] after = scene.ListTexts().Select(t => t.text).ToArray();
			int slot = Array.IndexOf(before, word);
			// The queue holds the round's two last words: they refill the first two slots found.
			if (found < 2) Assert.Contains(after[slot], round.Except(before));
			else Assert.Equal("", after[slot]);
		}
		Assert.False(scene.menus.highScoreMenu.activeSelf);

		// The high-score menu appears within 1.2 seconds of the last find, not at once.
		scene.Run("wait 1.2");

		Assert.True(scene.menus.highScoreMenu.activeSelf);
		Assert.Equal("210000", scene.highScoreText.text);
		// The win moves the saved round from 2 to 3 and coins from 30 to 80, so it pays 50.
		Assert.Equal(3, PlayerPrefs.GetInt("levelThreeGameNumber"));
		Assert.Equal(80, PlayerPrefs.GetInt("coins"));
		Assert.Equal(210000, PlayerPrefs.GetInt("pointsInLevelThree"));

		// Relaunching on the lines the win saved acts as the next start of the game.
		scene = Launch("Three", false, prefs, File.ReadAllLines(prefs));
		Assert.True(Game(scene, "game3").activeSelf);
		Assert.Equal(80, GeneralSettings.coins);
	}
}
