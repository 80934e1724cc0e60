/*
 * Runs one hidden-object round in the third or fourth level. Awake prepares the menus, picks which
 * game object to show and schedules StartGame, which starts a count-up timer in level 3 or a
 * 30-second countdown in level 4. Update then runs the hint and wrong-answer timers while the
 * shared Variables.startGame flag is set. Pausing, the penalty pause and the coin-video menu all
 * clear that flag, hide the game and stop coroutines; the resume paths set it again and start a
 * fresh timer. Found objects pass through ChangeObjectInList, SetAndRemoveText and EnableCollider,
 * which take the next entry from hiddenObjectsDictionary and enable its collider.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;


/// <summary>
/// Works through the static GeneralSettings and Variables, the grouped scene references below, and
/// the SoundManager and BannerAndInterstital singletons.
/// </summary>
public class GameControllerLevelThree : MonoBehaviour
{
	public ScriptsL7 scripts;
	public ItemsL7 items;
	public CombosL7 combos;
	public GamesL7 games;
	public MenusL7 menus;
	public HintL7 hints;
	public BingoL7 bingos;
	public MenuManager menuManager;
	/// <summary>
	/// Whole seconds counted by Playtimer. It restarts from 0 each time StartGame runs.
	/// </summary>
	int playTime;
	int minutes;
	int seconds;
	public Text timeText;
	/// <summary>
	/// Level 3 reuses minutes and seconds for the count-up display. Level 4 reuses them for the
	/// remaining countdown time.
	/// </summary>
	GameObject item1, item2, item3, item4;
	Text item1text, item2text, item3text, item4text;

	[HideInInspector]
	public int pointsSum;
	[HideInInspector]
	public int numberOfHiddenObjects;
	[HideInInspector]
	public Dictionary<string, string> hiddenObjectsDictionary;
	[HideInInspector]
	public float startGameTime;
	[HideInInspector]
	public float timerForWrongAnswers;
	bool isWrongAnswer;
	[HideInInspector]
	public int numberOfWrongAnswers;

	int timeInt;

	/// <summary>
	/// Seconds left on the level 4 countdown. Awake sets it to 30 and CountdownTimer lowers it by
	/// one per tick until it reaches 0.
	/// </summary>
	public int TimeInt {
		get {
			return timeInt;
		}
		set {
			timeInt = value;
		}
	}

	public Font normalFont;
	public Font russianFont;
	public Font currentUsedFont;

	void Awake ()
	{
		// Saves the current level so the next session can read it back.
		PlayerPrefs.SetInt ("level", GeneralSettings.currentLevel);
		PlayerPrefs.Save ();
		print ("game in level " + GeneralSettings.currentLevel + ": " + GeneralSettings.gameNumberInLevel [GeneralSettings.currentLevel]);
		// The 1.25 s delay before StartGame lets the board appear before play, and the timer,
		// begin.
		startGameTime = 1.25f;
		numberOfHiddenObjects = pointsSum = GeneralSettings.pointsSum = 0;
		items.item1text.text = items.item4text.text = items.item3text.text = items.item2text.text = string.Empty;
		numberOfWrongAnswers = 0;
		// Stores the state hashes once here so later code can compare or play Animator states
		// without hashing each time.
		bingos.bingoStateHash = Animator.StringToHash ("Base Layer.Bingo2Animation");
		timeInt = 30;
		hints.hintDisableTime = 1.5f;
		hints.hintInactivityTime = 10f;
		hints.lostCoinsState = Animator.StringToHash ("Base Layer.LoseCoins");
		hints.buyCoinsState = Animator.StringToHash ("Base Layer.BuyHints");

		// The five menus are given to MenuManager and hidden at once, so only the game board is
		// visible until StartGame shows the gameplay menu.
		menuManager.disabledObjects = new GameObject[5];
		menuManager.disabledObjects [0] = menus.pauseMenu;
		menuManager.disabledObjects [1] = menus.highScoreMenu;
		menuManager.disabledObjects [2] = menus.penaltyPauseMenu;
		menuManager.disabledObjects [3] = menus.gamePlayMenu;
		menuManager.disabledObjects [4] = menus.videoForCoinsMenu;
		menuManager.DisableObject (menus.pauseMenu);
		menuManager.DisableObject (menus.highScoreMenu);
		menuManager.DisableObject (menus.penaltyPauseMenu);
		menuManager.DisableObject (menus.gamePlayMenu);
		menuManager.DisableObject (menus.videoForCoinsMenu);

		// Only the game whose number is stored for the current level is activated. Levels other
		// than 3 and 4 activate no game here, but the menus and music are still set up.
		if (GeneralSettings.currentLevel == 3) {
			switch (GeneralSettings.gameNumberInLevel [3]) {
			case 1:
				if (!games.game1.activeSelf) {
					games.game1.SetActive (true);
				}
				break;

			case 2:
				if (!games.game2.activeSelf) {
					games.game2.SetActive (true);
				}
				break;

			case 3:
				if (!games.game3.activeSelf) {
					games.game3.SetActive (true);
				}
				break;

			case 4:
				if (!games.game4.activeSelf) {
					games.game4.SetActive (true);
				}
				break;

			case 5:
				if (!games.game5.activeSelf) {
					games.game5.SetActive (true);
				}
				break;

			case 6:
				if (!games.game6.activeSelf) {
					games.game6.SetActive (true);
				}
				break;
			}
		} else if (GeneralSettings.currentLevel == 4) {
			switch (GeneralSettings.gameNumberInLevel [4]) {
			case 1:
				if (!games.gameTA.activeSelf) {
					games.gameTA.SetActive (true);
				}
				break;
			}
		} else {
		}

		Invoke ("StartGame", startGameTime);

		CheckCoinsForHint ();
		SoundManager.Instance.BackgroundMenuMusicStop ();
		SoundManager.Instance.BackgroundMusicPlay ();

		ChangeFontForRussian ();
	}


	public void ChangeFontForRussian ()
	{
		// The two checks are mutually exclusive through currentUsedFont, so calling this again
		// with an unchanged language does nothing.
		if (PlayerPrefs.GetString ("choosenLanguage") == "_rus" && currentUsedFont != russianFont) {
			currentUsedFont = russianFont;

			// Resources.FindObjectsOfTypeAll also returns inactive objects, so texts in hidden
			// menus are switched as well. Only texts using the exact other font are changed.
			Text[] texts = Resources.FindObjectsOfTypeAll<Text> ();

			foreach (Text t in texts) {
				if (t.font == normalFont) {
					t.font = russianFont;
				}
			}
		}

		if (PlayerPrefs.GetString ("choosenLanguage") != "_rus" && currentUsedFont == russianFont) {
			currentUsedFont = normalFont;

			Text[] texts = Resources.FindObjectsOfTypeAll<Text> ();

			foreach (Text t in texts) {
				if (t.font == russianFont) {
					t.font = normalFont;
				}
			}
		}
	}

	void StartGame ()
	{
		menuManager.ShowMenu (menus.gamePlayMenu);
		// Setting this flag is what lets Update run the hint and wrong-answer logic, and what
		// keeps the timer loops running.
		Variables.startGame = true;
		combos.comboFull.fillAmount = 0;
		combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
		playTime = 0;
		seconds = minutes = 0;

		if (GeneralSettings.currentLevel == 3) {
			StartCoroutine (Playtimer ());
		} else if (GeneralSettings.currentLevel == 4) {
			// Shows 00:30 at once, so the countdown display is full before its first one-second
			// tick.
			timeText.text = string.Format ("{0:00}:{1:00}", minutes, 30);
			StartCoroutine (CountdownTimer ());
		}
	}

	void Update ()
	{
		if (Variables.startGame) {
			HintBtnInactivity ();
			DisableHintAfterSeconds ();

			// The window only counts down after a wrong answer. While no wrong answer is open it
			// stays at 0, and the check below keeps the count at 0 every frame.
			if (isWrongAnswer) {
				timerForWrongAnswers -= Time.deltaTime;
			}

			if (timerForWrongAnswers <= 0) {
				timerForWrongAnswers = 0;
				numberOfWrongAnswers = 0;
				isWrongAnswer = false;
			}

			// The check runs after the expiry reset. For a penalty, five wrong answers must each
			// come less than 2 s after the one before.
			PauseGameOnFiveWrongAnswers ();
		}

		PauseGameOnBackspace ();
	}

	void PauseGameOnBackspace ()
	{
		// Escape, not Backspace, toggles the pause. It only pauses during play and only resumes
		// while pauseOn is set.
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if (Variables.startGame) {
				PauseGame ();
			} else if (Variables.pauseOn) {
				ResumeGame ();
			}
		}
	}

	IEnumerator Playtimer ()
	{
		// The flag is checked only before each one-second wait. A tick that is already waiting
		// still counts once more unless the coroutine is stopped.
		while (Variables.startGame) {
			yield return new WaitForSeconds (1.0f);
			playTime++;
			seconds = playTime % 60;
			// The modulo makes the display wrap every hour. For example, playTime 75 gives 01:15,
			// and 3675 gives 01:15 again.
			minutes = (playTime / 60) % 60;
			timeText.text = string.Format ("{0:00}:{1:00}", minutes, seconds);
		}
	}

	IEnumerator CountdownTimer ()
	{
		while (Variables.startGame) {
			yield return new WaitForSeconds (1.0f);
			if (timeInt > 0) {

				// The clock sound plays on the ticks that start at 5, 4, 3, 2 and 1, before the
				// decrement.
				if (timeInt <= 5 && timeInt > 0) {
					SoundManager.Instance.ClockPlay ();
				}

				// For example, a timeInt of 30 becomes 29 and shows 00:29.
				timeInt--;
				seconds = timeInt % 60;
				minutes = (timeInt / 60) % 60;
				timeText.text = string.Format ("{0:00}:{1:00}", minutes, seconds);
			} else {
				// At zero the display stays at 00:00 and the end-of-clock sounds play again on
				// every later tick until the flag clears.
				timeText.text = string.Format ("{0:00}:{1:00}", minutes, timeInt);
				SoundManager.Instance.ClockPlayStop ();
				SoundManager.Instance.ClockEndPlay ();
			}
		}
	}

	void HintBtnInactivity ()
	{
		// Counts 10 s of not using the hint while the player has enough coins for one. When the
		// count passes below zero, the hint button animation and sound play and the count starts
		// over. A hint in use or too few coins keeps it at 10.
		if (hints.hintInactivityTime >= 0 && !hints.hintOn && GeneralSettings.coins >= GeneralSettings.coinsForHint) {
			hints.hintInactivityTime -= Time.deltaTime;
		} else if (!hints.hintOn && GeneralSettings.coins >= GeneralSettings.coinsForHint) {
			hints.buttonHintAnimHolder.animation.Play ();
			SoundManager.Instance.SoundHintInactivity ();
			hints.hintInactivityTime = 10f;
		} else if (hints.hintOn || GeneralSettings.coins < GeneralSettings.coinsForHint) {
			hints.hintInactivityTime = 10f;
		}
	}

	void DisableHintAfterSeconds ()
	{
		if (hints.hintOn) {
			hints.hintDisableTime -= Time.deltaTime;
			// A hint stays visible for 1.5 s. Then every object tagged Hint is hidden and both
			// hint timers are reset.
			if (hints.hintDisableTime <= 0) {
				hints.hintOn = !hints.hintOn;
				GameObject[] hintsArray = GameObject.FindGameObjectsWithTag ("Hint");
				for (int i = 0; i < hintsArray.Length; i++) {

					hintsArray [i].SetActive (false);
				}
				hints.hintInactivityTime = 10f;
				hints.hintDisableTime = 1.5f;

				// The hint button is made usable again only if the coins still cover another hint.
				CheckCoinsForHint ();
			}
		}
	}

	public IEnumerator WaitForAnimation (Animator animator)
	{
		AnimatorStateInfo stateInfo;

		// Waits at least one frame, then polls layer 0 until the current state's normalizedTime
		// reaches 1, which is the end of the pause menu's opening animation.
		do {
			yield return null;
			stateInfo = animator.GetCurrentAnimatorStateInfo (0);
		} while (stateInfo.normalizedTime < 1);

		if (GeneralSettings.currentLevel == 3) {
			switch (GeneralSettings.gameNumberInLevel [3]) {
			case 1:
				games.game1.SetActive (false);
				break;

			case 2:
				games.game2.SetActive (false);
				break;

			case 3:
				games.game3.SetActive (false);
				break;

			case 4:
				games.game4.SetActive (false);
				break;

			case 5:
				games.game5.SetActive (false);
				break;

			case 6:
				games.game6.SetActive (false);
				break;
			}
		} else if (GeneralSettings.currentLevel == 4) {
			switch (GeneralSettings.gameNumberInLevel [4]) {
			case 1:
				games.gameTA.SetActive (false);
				break;
			}
		}

		// Ends every coroutine on this component, including the running play timer. This is why a
		// resume has to start a new timer.
		StopAllCoroutines ();
		ResetCombo ();
		DisableHint ();
		SoundManager.Instance.BackgroundMusicStop ();
		SoundManager.Instance.BackgroundMenuMusicPlay ();
		SoundManager.Instance.SoundClickPlay ();
	}

	public void PauseGame ()
	{
		menuManager.ShowMenu (menus.pauseMenu);
		// Clearing startGame stops Update's hint and wrong-answer logic. pauseOn is what lets
		// Escape resume.
		Variables.startGame = false;
		Variables.pauseOn = true;
		StartCoroutine (WaitForAnimation (menus.pauseMenu.GetComponent<Animator> ()));

		BannerAndInterstital.Instance.ShowBanner ();
	}

	public void ResumeGame ()
	{
		BannerAndInterstital.Instance.HideBanner ();
		menuManager.ShowMenu (menus.gamePlayMenu);
		StopAllCoroutines (); // also ends a timer that a pause shorter than its animation left waiting
		// The flags and the timer are restored only after the pause menus close, not at once.
		StartCoroutine (WaitForPauseMenuToClose ());

		if (GeneralSettings.currentLevel == 3) {
			switch (GeneralSettings.gameNumberInLevel [3]) {
			case 1:
				if (!games.game1.activeSelf) {
					games.game1.SetActive (true);
				}
				break;

			case 2:
				if (!games.game2.activeSelf) {
					games.game2.SetActive (true);
				}
				break;

			case 3:
				if (!games.game3.activeSelf) {
					games.game3.SetActive (true);
				}
				break;

			case 4:
				if (!games.game4.activeSelf) {
					games.game4.SetActive (true);
				}
				break;

			case 5:
				if (!games.game5.activeSelf) {
					games.game5.SetActive (true);
				}
				break;

			case 6:
				if (!games.game6.activeSelf) {
					games.game6.SetActive (true);
				}
				break;
			}
		} else if (GeneralSettings.currentLevel == 4) {
			switch (GeneralSettings.gameNumberInLevel [4]) {
			case 1:
				if (!games.gameTA.activeSelf) {
					games.gameTA.SetActive (true);
				}
				break;
			}
		} else {
		}
		SoundManager.Instance.BackgroundMenuMusicStop ();
		SoundManager.Instance.BackgroundMusicPlay ();
		SoundManager.Instance.SoundClickPlay ();
	}

	IEnumerator WaitForPauseMenuToClose ()
	{
		do {
			yield return null;
		} while (menus.pauseMenu.activeSelf || menus.penaltyPauseMenu.activeSelf);
		Variables.startGame = true;
		Variables.pauseOn = false;
		if (GeneralSettings.currentLevel == 3)
			StartCoroutine (Playtimer ());
		else if (GeneralSettings.currentLevel == 4) {
			StartCoroutine (CountdownTimer ());
		}
	}

	public void ChangeObjectInList (string key, string value)
	{
		// Only the first slot whose text equals the found object's value is refilled. If no slot
		// matches, nothing changes, including the dictionary.
		if (items.item1text.text.Equals (value)) {
			SetAndRemoveText (items.item1text, items.item1AnimHolder);
		} else if (items.item2text.text.Equals (value)) {
			SetAndRemoveText (items.item2text, items.item2AnimHolder);
		} else if (items.item3text.text.Equals (value)) {
			SetAndRemoveText (items.item3text, items.item3AnimHolder);
		} else if (items.item4text.text.Equals (value)) {
			SetAndRemoveText (items.item4text, items.item4AnimHolder);
		}
	}

	/// <summary>
	/// The first entry is read here and removed by EnableCollider. Nothing changes the dictionary
	/// between the two calls, so both use the same entry: its name goes into the slot and its
	/// collider is enabled. When the queue is empty, the slot is cleared and its disappear
	/// animation plays.
	/// </summary>
	void SetAndRemoveText (Text itemText, GameObject itemAnimationHolder)
	{
		if (hiddenObjectsDictionary.Count > 0) {
			itemText.text = hiddenObjectsDictionary.First ().Value;
			itemAnimationHolder.animation.Play ("ItemsAnimation");
		} else {
			itemText.text = string.Empty;
			itemAnimationHolder.animation.Play ("ItemsDisapearAnimation");
		}
		EnableCollider ();
	}

	public void EnableCollider ()
	{
		if (hiddenObjectsDictionary.Count > 0) {
			// Each listed name turns on the 2D collider of the scene object Object_1 to Object_42
			// that belongs to it, so that object can now be clicked or hinted. GameObject.Find
			// only searches active objects.
			switch (hiddenObjectsDictionary.First ().Key) {
			case "Horse":
				GameObject.Find ("Object_1").collider2D.enabled = true;
				break;
			case "Eagle":
				GameObject.Find ("Object_2").collider2D.enabled = true;
				break;
			case "Security Camera":
				GameObject.Find ("Object_3").collider2D.enabled = true;
				break;
			case "Clock":
				GameObject.Find ("Object_4").collider2D.enabled = true;
				break;
			case "Sculpture":
				GameObject.Find ("Object_5").collider2D.enabled = true;
				break;
			case "Dog":
				GameObject.Find ("Object_6").collider2D.enabled = true;
				break;
			case "Chair":
				GameObject.Find ("Object_7").collider2D.enabled = true;
				break;
			case "Fish":
				GameObject.Find ("Object_8").collider2D.enabled = true;
				break;
			case "Playing Cards":
				GameObject.Find ("Object_9").collider2D.enabled = true;
				break;
			case "Fly":
				GameObject.Find ("Object_10").collider2D.enabled = true;
				break;
			case "Frog":
				GameObject.Find ("Object_11").collider2D.enabled = true;
				break;
			case "Tomato":
				GameObject.Find ("Object_12").collider2D.enabled = true;
				break;
			case "Boxing Gloves":
				GameObject.Find ("Object_13").collider2D.enabled = true;
				break;
			case "Work Bag":
				GameObject.Find ("Object_14").collider2D.enabled = true;
				break;
			case "Bucket":
				GameObject.Find ("Object_15").collider2D.enabled = true;
				break;
			case "Oranges":
				GameObject.Find ("Object_16").collider2D.enabled = true;
				break;
			case "Ship":
				GameObject.Find ("Object_17").collider2D.enabled = true;
				break;
			case "Clover":
				GameObject.Find ("Object_18").collider2D.enabled = true;
				break;
			case "Glass":
				GameObject.Find ("Object_19").collider2D.enabled = true;
				break;
			case "Cauliflower":
				GameObject.Find ("Object_20").collider2D.enabled = true;
				break;
			case "Coconut":
				GameObject.Find ("Object_21").collider2D.enabled = true;
				break;
			case "Dreamcatcher":
				GameObject.Find ("Object_22").collider2D.enabled = true;
				break;
			case "Penguin":
				GameObject.Find ("Object_23").collider2D.enabled = true;
				break;
			case "Skateboard":
				GameObject.Find ("Object_24").collider2D.enabled = true;
				break;
			case "Hamburger":
				GameObject.Find ("Object_25").collider2D.enabled = true;
				break;
			case "Drum":
				GameObject.Find ("Object_26").collider2D.enabled = true;
				break;
			case "Ribbon":
				GameObject.Find ("Object_27").collider2D.enabled = true;
				break;
			case "Book":
				GameObject.Find ("Object_28").collider2D.enabled = true;
				break;
			case "Hat":
				GameObject.Find ("Object_29").collider2D.enabled = true;
				break;
			case "Bananas":
				GameObject.Find ("Object_30").collider2D.enabled = true;
				break;
			case "Corn":
				GameObject.Find ("Object_31").collider2D.enabled = true;
				break;
			case "Egg":
				GameObject.Find ("Object_32").collider2D.enabled = true;
				break;
			case "Banjo":
				GameObject.Find ("Object_33").collider2D.enabled = true;
				break;
			case "Shovel":
				GameObject.Find ("Object_34").collider2D.enabled = true;
				break;
			case "Meat":
				GameObject.Find ("Object_35").collider2D.enabled = true;
				break;
			case "Pizza":
				GameObject.Find ("Object_36").collider2D.enabled = true;
				break;
			case "Tulip":
				GameObject.Find ("Object_37").collider2D.enabled = true;
				break;
			case "Bottle":
				GameObject.Find ("Object_38").collider2D.enabled = true;
				break;
			case "Airplane":
				GameObject.Find ("Object_39").collider2D.enabled = true;
				break;
			case "Knight Armor":
				GameObject.Find ("Object_40").collider2D.enabled = true;
				break;
			case "Ice Cream":
				GameObject.Find ("Object_41").collider2D.enabled = true;
				break;
			case "Rake":
				GameObject.Find ("Object_42").collider2D.enabled = true;
				break;
			}

			// The entry is removed even when its key matches none of the cases, so an unknown name
			// is skipped without enabling any collider.
			hiddenObjectsDictionary.Remove (hiddenObjectsDictionary.First ().Key);
		}
	}

	public void AddScore (int pointsPerObject)
	{
		// The first combo flag set, checked from 2x upward, picks the multiplier. For example, 10
		// points with combo3x adds 30, and with no flag it adds 10.
		if (combos.combo2x) {
			pointsSum += 2 * pointsPerObject;
		} else if (combos.combo3x) {
			pointsSum += 3 * pointsPerObject;
		} else if (combos.combo4x) {
			pointsSum += 4 * pointsPerObject;
		} else if (combos.combo5x) {
			pointsSum += 5 * pointsPerObject;
		} else if (combos.combo6x) {
			pointsSum += 6 * pointsPerObject;
		} else {
			pointsSum += 1 * pointsPerObject;
		}
		// Kept in the static GeneralSettings so it can be read after this scene.
		GeneralSettings.pointsSum = pointsSum;
	}

	public void FillCombo ()
	{
		// Nothing changes while numberOfHiddenObjects is 0. An empty bar starts the 2x combo with
		// a full bar.
		if (numberOfHiddenObjects > 0) {
			if (combos.comboFull.fillAmount == 0) {
				combos.comboFull.fillAmount = 1;
				combos.combo2x = true;
			} else if (combos.comboFull.fillAmount < 1 && combos.combo2x) {
				combos.comboFull.fillAmount = 1;
				combos.combo2x = false;
				combos.combo3x = true;
			} else if (combos.comboFull.fillAmount < 1 && combos.combo3x) {
				combos.comboFull.fillAmount = 1;
				combos.combo2x = combos.combo3x = false;
				combos.combo4x = true;
			} else if (combos.comboFull.fillAmount < 1 && combos.combo4x) {
				combos.comboFull.fillAmount = 1;
				combos.combo2x = combos.combo3x = combos.combo4x = false;
				combos.combo5x = true;
			} else if (combos.comboFull.fillAmount < 1 && combos.combo5x) {
				combos.comboFull.fillAmount = 1;
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
				combos.combo6x = true;
			} else if (combos.comboFull.fillAmount < 1 && combos.combo6x) {
				combos.comboFull.fillAmount = 1;
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
				combos.combo6x = true;
			}
		}

		SoundManager.Instance.SoundCorrectPlay ();
		// A correct find delays the hint-button nudge by a full 10 seconds.
		hints.hintInactivityTime = 10f;
	}

	public void ComboByTime ()
	{
		if (combos.combo2x) {
			// Drains 1/3 of the bar per second, so a full bar lasts 3 seconds. For example, after
			// 1.5 s at 60 fps the fill is about 0.5. When it reaches 0, all multipliers are
			// cleared.
			combos.comboFull.fillAmount -= 0.33333334f * Time.deltaTime;
			if (combos.comboFull.fillAmount <= 0) {
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
			}
		} else if (combos.combo3x) {
			// Each branch also clears the lower flags, so only the highest active multiplier stays
			// set.
			combos.combo2x = false;
			combos.comboFull.fillAmount -= 0.33333334f * Time.deltaTime;
			if (combos.comboFull.fillAmount <= 0) {
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
			}
		} else if (combos.combo4x) {
			combos.combo2x = combos.combo3x = false;
			combos.comboFull.fillAmount -= 0.33333334f * Time.deltaTime;
			if (combos.comboFull.fillAmount <= 0) {
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
			}
		} else if (combos.combo5x) {
			combos.combo2x = combos.combo3x = combos.combo4x = false;
			combos.comboFull.fillAmount -= 0.33333334f * Time.deltaTime;
			if (combos.comboFull.fillAmount <= 0) {
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
			}
		} else if (combos.combo6x) {
			combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
			combos.comboFull.fillAmount -= 0.33333334f * Time.deltaTime;
			if (combos.comboFull.fillAmount <= 0) {
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
			}
			
		} else {
			combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
		}
	}

	public void WrongAnswer ()
	{
		isWrongAnswer = true;
		timerForWrongAnswers = 2f;
		// The window was just set to 2, so this test always passes and each call adds one to the
		// count.
		if (timerForWrongAnswers >= 0) {
			numberOfWrongAnswers++;
		}

		// Takes the origin of the camera ray through the mouse as the click position. The marker
		// is put there at z 20.
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		Vector3 pos = ray.origin;
		GameObject wrongAnswer = WrongAnswerObjectPooler.instance.GetPooledObject ();
		// If the pool is exhausted, only the marker is skipped; the sound, combo reset and hint
		// cancel still follow.
		if (wrongAnswer != null) {
			wrongAnswer.transform.position = new Vector3 (pos.x, pos.y, 20f);
			wrongAnswer.transform.rotation = transform.rotation;
			wrongAnswer.SetActive (true);
		}

		SoundManager.Instance.SoundWrongPlay ();

		ResetCombo ();
		DisableHint ();
	}

	public void ResetWrongAnswers ()
	{

		// Does nothing unless there is a wrong answer to forgive. Otherwise it closes the window
		// and hides the WrongAnswer-tagged markers that are active.
		if (numberOfWrongAnswers > 0) {
			numberOfWrongAnswers = 0;
			timerForWrongAnswers = 0;
			isWrongAnswer = false;

			GameObject[] wrongArray = GameObject.FindGameObjectsWithTag ("WrongAnswer");
			if (wrongArray != null) {
				for (int i = 0; i < wrongArray.Length; i++) {
					wrongArray [i].SetActive (false);
				}
			} else {
				Debug.LogWarning ("wrongArray is null: " + wrongArray);
			}
		}
	}

	public void PauseGameOnFiveWrongAnswers ()
	{
		// Resets the counters first, so the penalty fires only once per run of five. PauseGame is
		// reused for the flags, the hide animation and the banner, then the normal pause menu is
		// swapped for the penalty menu.
		if (numberOfWrongAnswers >= 5) {
			numberOfWrongAnswers = 0;
			timerForWrongAnswers = 0;
			isWrongAnswer = false;
			PauseGame ();
			if (menus.pauseMenu.activeSelf) {
				menus.pauseMenu.SetActive (false);
			}
			menuManager.ShowMenu (menus.penaltyPauseMenu);
			// Sends "Start" to the penalty menu's script to run its Start again, so that script
			// sets itself up anew each time the penalty opens.
			scripts.penaltyPauseMenuScript.SendMessage ("Start");
		}
	}

	public void ResetCombo ()
	{
		combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
		combos.comboFull.fillAmount = 0;
	}

	public void Hint ()
	{
		// A hint already on the board does nothing besides the combo reset and click below. Too
		// few coins opens the coin-video menu instead.
		if (!hints.hintOn) {
			if (GeneralSettings.coins >= GeneralSettings.coinsForHint) {
				HintTheObject ();
				// Coins are deducted and saved once the hint is placed. If no enabled collider or
				// pooled marker is found, nothing is spent.
				if (hints.hintOn) {
					GeneralSettings.coins -= GeneralSettings.coinsForHint;
					PlayerPrefs.SetInt ("coins", GeneralSettings.coins);
					PlayerPrefs.Save ();
					hints.lostCoinsAnimator.Play (hints.lostCoinsState, -1, 0f);
				}
			} else {
				Debug.LogWarning ("coins<: ");
				BuyCoins ();
			}
		}
		// Every press of the hint button costs the current combo, whether or not a hint was shown.
		ResetCombo ();
		SoundManager.Instance.SoundClickPlay ();
	}

	void HintTheObject ()
	{
		GameObject hiddenObjects = GameObject.Find ("HiddenObjects");

		if (hiddenObjects != null) {
			int objectsChildCount = hiddenObjects.transform.childCount; 
			for (int i = 0; i < objectsChildCount; i++) {
				// The first child of HiddenObjects with an enabled collider gets the hint.
				// Colliders are turned on by EnableCollider, so this points at an object the
				// player has not found yet.
				if (hiddenObjects.transform.GetChild (i).collider2D.enabled) {
					GameObject hintObject = HintObjectPooler.instance.GetPooledObject ();
					// With no free marker in the pool, it returns before hintOn is set, so Hint
					// spends no coins.
					if (hintObject == null) {
						return;
					}
					hints.hintOn = true;
					hintObject.transform.position = new Vector3 (hiddenObjects.transform.GetChild (i).transform.position.x, hiddenObjects.transform.GetChild (i).transform.position.y, 20f);
					hintObject.transform.rotation = hiddenObjects.transform.GetChild (i).transform.rotation;
					hintObject.SetActive (true);

					// The button stays disabled until DisableHint runs.
					if (hintObject.activeInHierarchy) {
						DisableBtnHint ();
					}
					break;
				}
			}
		} else {
			Debug.LogWarning ("hiddenObjects is null: " + hiddenObjects);
		}
	}

	public void DisableHint ()
	{
		// Puts back the same timer values that DisableHintAfterSeconds uses. Unlike that path, it
		// re-enables the hint button without checking the coins.
		hints.hintOn = false;
		hints.hintDisableTime = 1.5f;
		hints.hintInactivityTime = 10f;
		GameObject[] hintsArray = GameObject.FindGameObjectsWithTag ("Hint");
		if (hintsArray != null) {
			for (int i = 0; i < hintsArray.Length; i++) {

				hintsArray [i].SetActive (false);
			}
			EnableBtnHint ();
		} else {
			Debug.LogWarning ("hintsArray is null: " + hintsArray);
		}
	}

	void CheckCoinsForHint ()
	{
		// Only ever enables the button. When coins are too low, it leaves the current interactable
		// state as it is.
		if (GeneralSettings.coins >= GeneralSettings.coinsForHint) {
			EnableBtnHint ();
		} else {
		}
	}

	void EnableBtnHint ()
	{
		hints.btnHint.interactable = true;
	}

	void DisableBtnHint ()
	{
		hints.btnHint.interactable = false;
	}

	void BuyCoins ()
	{
		// Pauses play the same way a pause does, but shows the coin-video menu and does it at
		// once, without waiting for an animation. Only UnityException is caught and logged.
		try {
			menuManager.ShowMenu (menus.videoForCoinsMenu);
			Variables.startGame = false;
			Variables.pauseOn = true;
			StopAllCoroutines (); // ends the running timer now; the answer starts a new one

			if (GeneralSettings.currentLevel == 3) {
				switch (GeneralSettings.gameNumberInLevel [3]) {
				case 1:
					if (games.game1.activeSelf) {
						games.game1.SetActive (false);
					}
					break;

				case 2:
					if (games.game2.activeSelf) {
						games.game2.SetActive (false);
					}
					break;

				case 3:
					if (games.game3.activeSelf) {
						games.game3.SetActive (false);
					}
					break;

				case 4:
					if (games.game4.activeSelf) {
						games.game4.SetActive (false);
					}
					break;

				case 5:
					if (games.game5.activeSelf) {
						games.game5.SetActive (false);
					}
					break;

				case 6:
					if (games.game6.activeSelf) {
						games.game6.SetActive (false);
					}
					break;
				}
			} else if (GeneralSettings.currentLevel == 4) {
				switch (GeneralSettings.gameNumberInLevel [4]) {
				case 1:
					if (games.gameTA.activeSelf) {
						games.gameTA.SetActive (false);
					}
					break;
				}
			} else {
			}

			ResetCombo ();
			DisableHint ();
			SoundManager.Instance.BackgroundMusicStop ();
			SoundManager.Instance.BackgroundMenuMusicPlay ();
			SoundManager.Instance.SoundClickPlay ();
		} catch (UnityException ex) {
			Debug.LogError ("ex.Message: " + ex.Message);
		}
	}

	public void VideoForCoinsYes ()
	{
		// Play and a fresh timer resume as soon as this call returns. The method does not wait
		// here for the video to end.
		BannerAndInterstital.Instance.WatcUnityAdsVideoForCoins ();

		Variables.startGame = true;
		Variables.pauseOn = false;

		if (GeneralSettings.currentLevel == 3) {
			switch (GeneralSettings.gameNumberInLevel [3]) {
			case 1:
				if (!games.game1.activeSelf) {
					games.game1.SetActive (true);
				}
				break;

			case 2:
				if (!games.game2.activeSelf) {
					games.game2.SetActive (true);
				}
				break;

			case 3:
				if (!games.game3.activeSelf) {
					games.game3.SetActive (true);
				}
				break;

			case 4:
				if (!games.game4.activeSelf) {
					games.game4.SetActive (true);
				}
				break;

			case 5:
				if (!games.game5.activeSelf) {
					games.game5.SetActive (true);
				}
				break;

			case 6:
				if (!games.game6.activeSelf) {
					games.game6.SetActive (true);
				}
				break;
			}
			StartCoroutine (Playtimer ());
		} else if (GeneralSettings.currentLevel == 4) {
			switch (GeneralSettings.gameNumberInLevel [4]) {
			case 1:
				if (!games.gameTA.activeSelf) {
					games.gameTA.SetActive (true);
				}
				break;
			}
			StartCoroutine (CountdownTimer ());
		}

		SoundManager.Instance.BackgroundMenuMusicStop ();
		SoundManager.Instance.BackgroundMusicPlay ();
		SoundManager.Instance.SoundClickPlay ();
		SoundManager.Instance.SoundClickPlay ();
		menuManager.ShowMenu (menus.gamePlayMenu);
	}

	public void VideoForCoinsNo ()
	{
		// Does the same resume as VideoForCoinsYes, without the ad call.
		Variables.startGame = true;
		Variables.pauseOn = false;

		if (GeneralSettings.currentLevel == 3) {
			switch (GeneralSettings.gameNumberInLevel [3]) {
			case 1:
				if (!games.game1.activeSelf) {
					games.game1.SetActive (true);
				}
				break;

			case 2:
				if (!games.game2.activeSelf) {
					games.game2.SetActive (true);
				}
				break;

			case 3:
				if (!games.game3.activeSelf) {
					games.game3.SetActive (true);
				}
				break;

			case 4:
				if (!games.game4.activeSelf) {
					games.game4.SetActive (true);
				}
				break;

			case 5:
				if (!games.game5.activeSelf) {
					games.game5.SetActive (true);
				}
				break;

			case 6:
				if (!games.game6.activeSelf) {
					games.game6.SetActive (true);
				}
				break;
			}
			StartCoroutine (Playtimer ());
		} else if (GeneralSettings.currentLevel == 4) {
			switch (GeneralSettings.gameNumberInLevel [4]) {
			case 1:
				if (!games.gameTA.activeSelf) {
					games.gameTA.SetActive (true);
				}
				break;
			}
			StartCoroutine (CountdownTimer ());
		}

		SoundManager.Instance.BackgroundMenuMusicStop ();
		SoundManager.Instance.BackgroundMusicPlay ();
		SoundManager.Instance.SoundClickPlay ();
		SoundManager.Instance.SoundClickPlay ();
		menuManager.ShowMenu (menus.gamePlayMenu);
	}

	public string RaycastFunct2D (Vector3 v)
	{
		// Converts the screen position to world space and casts a zero-length 2D ray, which hits
		// the collider under that point. It returns that object's name, or an empty string if
		// nothing is there.
		Vector2 worldPoint = Camera.main.ScreenToWorldPoint (v);
		RaycastHit2D hit2d = Physics2D.Raycast (worldPoint, Vector2.zero);
		if (hit2d.collider != null)
			return hit2d.transform.name;
		else
			return string.Empty;
	}
}
