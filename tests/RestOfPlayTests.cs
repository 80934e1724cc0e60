/*
 * Drives the rest of play through LevelScene commands on fresh PlayerPrefs files: time attack, the
 * combo, misses and the penalty pause, hints and the video offer, pause and resume, and the
 * Russian font. Scenes come from PlayTests.Launch. Two facts use AssertOneClockAfterQuickAnswer
 * across all ten levels to check that stopping play and answering quickly leaves the clock
 * counting at normal speed. One fact also taps off the picture in every level and round,
 * relaunching each time on one shared prefs file.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The rest of play, driven by the example's commands.</summary>
public class RestOfPlayTests
{
	/// <summary>
	/// Level names as they appear in saved keys, such as levelOneGameNumber; LevelScene.Launch
	/// takes the same names.
	/// </summary>
	static readonly string[] levels = { "One", "Two", "Three", "Four", "Five", "Six", "Seven", "Eight", "Nine", "Ten" };

	static string FirstListed(LevelScene scene)
	{
		// Slots left empty once a round runs out of words hold "" and are skipped.
		return scene.ListTexts().Select(t => t.text).First(w => w != "");
	}

	/// <summary>After the clock's first tick, stops play, answers half a second later, then times the clock.</summary>
	static void AssertOneClockAfterQuickAnswer(LevelScene scene, string stop, string answer)
	{
		scene.Run("wait 1");
		scene.Run(stop);
		scene.Run("wait 0.5");
		scene.Run(answer);
		// Substring(3) takes the seconds of the mm:ss text, so 00:07 gives 7; this holds only
		// while the clock stays under a minute.
		int clock = int.Parse(scene.timeText.text.Substring(3));
		// In 3.5 seconds one clock ticks three times; a second clock left running would count
		// more.
		scene.Run("wait 3.5");
		Assert.Equal(clock + 3, int.Parse(scene.timeText.text.Substring(3)));
	}

	[Fact]
	public void TimeAttackCountsDownFromThirtyThenEndsAndPays()
	{
		string prefs = RulesTests.NewPrefsFile();
		LevelScene scene = PlayTests.Launch("Two", true, prefs);
		Assert.Equal("00:30", scene.timeText.text);

		// In time attack, the first find scores 10000 just as in a normal round.
		scene.Run("find " + FirstListed(scene));
		Assert.Equal(10000, scene.Score());
		// After 26.1 more seconds the countdown has fallen from 30 to 4 and the clock sound plays,
		// but the end has not yet come.
		scene.Run("wait 26.1");
		Assert.Equal("00:04", scene.timeText.text);
		Assert.True(scene.sound.clock.isPlaying);
		Assert.False(scene.menus.highScoreMenu.activeSelf);

		// 5.5 seconds takes the countdown past zero: the clock stops at 00:00, and the single
		// find's 10000 is shown and saved as the time-attack best, with 50 coins paid above
		// FIRST_COINS.
		scene.Run("wait 5.5");

		Assert.Equal("00:00", scene.timeText.text);
		Assert.True(scene.sound.clockEnd.isPlaying);
		Assert.True(scene.menus.highScoreMenu.activeSelf);
		Assert.Equal("10000", scene.highScoreText.text);
		Assert.Equal(GeneralSettings.FIRST_COINS + 50, PlayerPrefs.GetInt("coins"));
		Assert.Equal(10000, PlayerPrefs.GetInt("pointsInLevelTwoTA"));

		// The next time-attack launch shows gameTA with four listed words.
		scene = PlayTests.Launch("Two", true, prefs, File.ReadAllLines(prefs));
		Assert.True(PlayTests.Game(scene, "gameTA").activeSelf);
		Assert.Equal(4, scene.ListTexts().Count(t => t.text != ""));
	}

	[Fact]
	public void QuickFindsRaiseTheComboToSixAndItRunsOutInThreeSeconds()
	{
		LevelScene scene = PlayTests.Launch("One", false, RulesTests.NewPrefsFile(), "levelOneGameNumber=5");

		// Seven quick finds in a row: the multiplier climbs by one on each find and holds at 6,
		// and the multiplier text shows it as X1 to X6.
		foreach (int multiplier in new[] { 1, 2, 3, 4, 5, 6, 6 })
		{
			int score = scene.Score();
			scene.Run("find " + FirstListed(scene));
			Assert.Equal(score + 10000 * multiplier, scene.Score());
			Assert.Equal("X" + multiplier, scene.bingos.bingoMultiplierText.text);
		}
		// The combo bar runs out between 2.9 and 3.1 seconds after the last find; then the next
		// find scores at X1 and the one after it at X2, 30000 in all.
		scene.Run("wait 2.9");
		Assert.True(scene.combos.comboFull.fillAmount > 0);
		scene.Run("wait 0.2");
		Assert.Equal(0, scene.combos.comboFull.fillAmount);

		int before = scene.Score();
		scene.Run("find " + FirstListed(scene));
		Assert.Equal(before + 10000, scene.Score());
		scene.Run("find " + FirstListed(scene));
		Assert.Equal(before + 30000, scene.Score());
	}

	[Fact]
	public void MissesShowMarkersResetTheComboAndFiveQuickOnesHoldPlay()
	{
		LevelScene scene = PlayTests.Launch("One", false, RulesTests.NewPrefsFile(), "levelOneGameNumber=5");
		scene.Run("find " + FirstListed(scene));

		// A miss shows one marker, plays the wrong sound and empties the combo bar. The next find
		// then scores at X1, bringing the total to 20000, and clears the marker.
		scene.Run("miss");
		Assert.Contains("miss markers 1", scene.State());
		Assert.True(scene.sound.soundWrong.isPlaying);
		Assert.Equal(0, scene.combos.comboFull.fillAmount);
		scene.Run("find " + FirstListed(scene));
		Assert.Equal(20000, scene.Score());
		Assert.Contains("miss markers 0", scene.State());

		// Five quick misses bring on the penalty pause within 1.1 seconds: play is hidden, the
		// penalty text reads 4 and the clock holds still.
		for (int i = 0; i < 5; i++)
			scene.Run("miss");
		scene.Run("wait 1.1");
		Assert.True(scene.menus.penaltyPauseMenu.activeSelf);
		Assert.False(scene.menus.gamePlayMenu.activeSelf);
		Assert.Equal("4", scene.penaltyText.text);
		string clock = scene.timeText.text;
		scene.Run("wait 3.8");
		Assert.Equal(clock, scene.timeText.text);

		// The pause ends between 3.8 and 4.0 seconds after the text read 4; after that, play, the
		// clock and scoring go on at X1.
		scene.Run("wait 0.2");
		Assert.False(scene.menus.penaltyPauseMenu.activeSelf);
		Assert.True(scene.menus.gamePlayMenu.activeSelf);
		scene.Run("wait 1.1");
		Assert.NotEqual(clock, scene.timeText.text);
		scene.Run("find " + FirstListed(scene));
		Assert.Equal(30000, scene.Score());

		// A tap where nothing is, off the picture, is neither a find nor a miss, in every round.
		string prefs = RulesTests.NewPrefsFile();
		foreach (string level in levels)
			for (int round = 1; round <= (level == "One" ? 6 : 7); round++)
			{
				// Rounds 1 to 6 launch that saved round number; round 7 launches time attack,
				// which Level One skips here. Each launch rewrites the shared prefs file.
				scene = PlayTests.Launch(level, round == 7, prefs, "level" + level + "GameNumber=" + Math.Min(round, 6));
				// Tap only sets the next frame's input; the Frame after it delivers the tap and
				// then clears the input.
				Engine.Tap(new Vector2(1000, 1000));
				Engine.Frame(LevelScene.FrameTime);
				Assert.Contains("score 0 |", scene.State());
				Assert.Contains("miss markers 0", scene.State());
			}
	}

	[Fact]
	public void HintsCostCoinsAndWithTooFewTheVideoOfferHoldsPlay()
	{
		LevelScene scene = PlayTests.Launch("One", false, RulesTests.NewPrefsFile());

		// A hint on first-launch coins leaves 80, both in GeneralSettings and saved at once.
		scene.Run("hint");
		Assert.Equal(80, GeneralSettings.coins);
		Assert.Equal(80, PlayerPrefs.GetInt("coins"));
		// The hint marker sits at a hidden object's position, and that object's word must be among
		// those listed.
		GameObject marker = GameObject.FindGameObjectWithTag("Hint");
		HiddenObject hinted = Resources.FindObjectsOfTypeAll<HiddenObject>()
			.Single(h => h.transform.position.x == marker.transform.position.x && h.transform.position.y == marker.transform.position.y);
		Assert.Contains(hinted.translatedWord, scene.ListTexts().Select(t => t.text));
		Assert.False(scene.hints.btnHint.interactable);
		// The marker lasts between 1.4 and 1.6 seconds, and the hint button stays disabled while
		// it shows.
		scene.Run("wait 1.4");
		Assert.Contains("hint markers 1", scene.State());
		scene.Run("wait 0.2");
		Assert.Contains("hint markers 0", scene.State());
		Assert.True(scene.hints.btnHint.interactable);
		// After 9.9 to 10.1 seconds without input, the inactivity sound starts.
		scene.Run("wait 9.9");
		Assert.False(scene.sound.soundHintInactivity.isPlaying);
		scene.Run("wait 0.2");
		Assert.True(scene.sound.soundHintInactivity.isPlaying);

		// With 10 coins, a hint opens the video offer instead of paying: the round is hidden and
		// the clock holds. Either answer returns to play with coins unchanged.
		scene = PlayTests.Launch("One", false, RulesTests.NewPrefsFile(), "coins=10");
		foreach (string answer in new[] { "yes", "no" })
		{
			scene.Run("hint");
			Assert.True(scene.menus.videoForCoinsMenu.activeSelf);
			Assert.False(PlayTests.Game(scene, "game1").activeSelf);
			scene.Run("wait 1.1");
			string clock = scene.timeText.text;
			scene.Run("wait 1");
			Assert.Equal(clock, scene.timeText.text);

			scene.Run(answer);
			Assert.True(scene.menus.gamePlayMenu.activeSelf);
			Assert.True(PlayTests.Game(scene, "game1").activeSelf);
			Assert.Equal(10, GeneralSettings.coins);
			scene.Run("wait 1");
			Assert.NotEqual(clock, scene.timeText.text);
		}

		// An offer answered at once leaves one clock running, in every level.
		string prefs = RulesTests.NewPrefsFile();
		// The answers cycle through yes, no and back across the ten levels.
		for (int i = 0; i < levels.Length; i++)
			AssertOneClockAfterQuickAnswer(PlayTests.Launch(levels[i], false, prefs, "coins=10"),
				"hint", new[] { "yes", "no", "back" }[i % 3]);
	}

	[Fact]
	public void PauseAndResumeByButtonsAndByBack()
	{
		LevelScene scene = PlayTests.Launch("One", false, RulesTests.NewPrefsFile());

		// The buttons and the back key are checked alike: the banner shows at once, the round
		// hides within 1.1 seconds, menu music replaces the background music, and the clock holds.
		foreach (string[] commands in new[] { new[] { "pause", "resume" }, new[] { "back", "back" } })
		{
			scene.Run(commands[0]);
			Assert.True(scene.menus.pauseMenu.activeSelf);
			Assert.True(BannerAndInterstital.Instance.bannerShown);
			Assert.True(PlayTests.Game(scene, "game1").activeSelf);
			scene.Run("wait 1.1");
			Assert.False(PlayTests.Game(scene, "game1").activeSelf);
			Assert.True(scene.sound.backgroundMenuMusic.isPlaying);
			Assert.False(scene.sound.backgroundMusic.isPlaying);
			string clock = scene.timeText.text;
			scene.Run("wait 1");
			Assert.Equal(clock, scene.timeText.text);

			scene.Run(commands[1]);
			Assert.False(scene.menus.pauseMenu.activeSelf);
			Assert.False(BannerAndInterstital.Instance.bannerShown);
			Assert.True(PlayTests.Game(scene, "game1").activeSelf);
			Assert.True(scene.sound.backgroundMusic.isPlaying);
			scene.Run("wait 1");
			Assert.NotEqual(clock, scene.timeText.text);
		}

		// A pause ended at once leaves one clock running, in every level.
		string prefs = RulesTests.NewPrefsFile();
		for (int i = 0; i < levels.Length; i++)
			AssertOneClockAfterQuickAnswer(PlayTests.Launch(levels[i], false, prefs),
				"pause", i % 2 == 0 ? "resume" : "back");
	}

	[Fact]
	public void RussianChosenGivesEveryTextTheRussianFont()
	{
		LevelScene scene = PlayTests.Launch("Four", false, RulesTests.NewPrefsFile(), "choosenLanguage=_rus");
		// FindObjectsOfTypeAll includes components on inactive objects, so texts on hidden menus,
		// such as the high-score text, are checked too.
		Text[] texts = Resources.FindObjectsOfTypeAll<Text>();
		Assert.Contains(scene.highScoreText, texts);
		Assert.All(texts, text => Assert.Same(scene.russianFont, text.font));

		scene = PlayTests.Launch("Four", false, RulesTests.NewPrefsFile(), "choosenLanguage=_eng");
		Assert.All(Resources.FindObjectsOfTypeAll<Text>(), text => Assert.Same(scene.normalFont, text.font));
	}
}
