/*
 * Runs one round of a hidden-object game. Awake saves the level and world, resets score,
 * wrong-answer and hint state, hides the menus, shows the game object chosen by
 * GeneralSettings.gameNumberInLevel, and schedules StartGame. The static flag Variables.startGame
 * is shared state: it gates Update, ends the timer loops, and is changed by PauseGame,
 * WaitForPauseMenuToClose, BuyCoins and the two video answers. A found object passes through
 * ChangeObjectInList, which refills a list slot from hiddenObjectsDictionary, and EnableCollider,
 * which unlocks the next object and removes its entry, while FillCombo and AddScore scale points
 * by a combo tier. Hints cost coins and are hidden again after a fixed time, and five quick wrong
 * taps force a penalty pause.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;

public class GameControllerLevelFive : MonoBehaviour
{
	public ScriptsL7 scripts;
	public ItemsL7 items;
	public CombosL7 combos;
	public GamesL7 games;
	public MenusL7 menus;
	public HintL7 hints;
	public BingoL7 bingos;
	public MenuManager menuManager;
	
	/* Variables */
	private int playTime;
	/// <summary>
	/// Shared by Playtimer and CountdownTimer, which each recompute these from their own counter on
	/// every tick.
	/// </summary>
	private int minutes;
	private int seconds;
	public Text timeText;
	private GameObject item1;
	private GameObject item2;
	private GameObject item3;
	private GameObject item4;  
	private Text item1text;
	private Text item2text;
	private Text item3text;
	private Text item4text;

	/// <summary>
	/// Running score. AddScore mirrors it into GeneralSettings.pointsSum after each find.
	/// </summary>
	[HideInInspector]
	public int pointsSum;
	
	/// <summary>
	/// FillCombo raises the combo tier only while this is above zero. Awake sets it to zero.
	/// </summary>
	[HideInInspector]
	public int numberOfHiddenObjects;
	
	/// <summary>
	/// Each key names an object that EnableCollider maps to a scene object, and each value is the
	/// text shown in a list slot. SetAndRemoveText and EnableCollider both use First(), so they
	/// read the same entry before it is removed.
	/// </summary>
	[HideInInspector]
	public Dictionary<string, string> hiddenObjectsDictionary;
	
	/// <summary>
	/// Delay in seconds between Awake and StartGame, set to 1.25 in Awake.
	/// </summary>
	[HideInInspector]
	public float startGameTime;
	/// <summary>
	/// Seconds left in the wrong-answer window. WrongAnswer sets it to 2, and Update counts it down
	/// while isWrongAnswer is set and the game runs.
	/// </summary>
	[HideInInspector]
	public float timerForWrongAnswers;
	private bool isWrongAnswer;
	[HideInInspector]
	public int numberOfWrongAnswers;
	
	/// <summary>
	/// Seconds left on the countdown used when currentLevel is 8. Awake sets it to 30, and only
	/// CountdownTimer lowers it.
	/// </summary>
	private int timeInt;

	public Font normalFont;
	public Font russianFont;
	/// <summary>
	/// Records which font set is applied, so ChangeFontForRussian swaps fonts only when the chosen
	/// language and this value disagree.
	/// </summary>
	public Font currentUsedFont;

	public int TimeInt {
		get {
			return timeInt;
		}
		set {
			timeInt = value;
		}
	}

	/* AWAKE */
	void Awake()
	{
		// Stores the level and world being played and writes PlayerPrefs to disk at once.
		PlayerPrefs.SetInt ("level", GeneralSettings.currentLevel);
		PlayerPrefs.SetInt ("world", GeneralSettings.currentWorld);
		PlayerPrefs.Save();

		print ("game in level " + GeneralSettings.currentLevel + ": " + GeneralSettings.gameNumberInLevel[GeneralSettings.currentLevel]);

		startGameTime = 1.25f;

		// Both counters start the round at zero, as does the global copy of the score.
		pointsSum = numberOfHiddenObjects = 0;
		GeneralSettings.pointsSum = 0;
		// Clears all four list slots. ChangeObjectInList later matches a slot by its text.
		items.item1text.text = items.item2text.text = items.item3text.text = items.item4text.text = string.Empty;

		timerForWrongAnswers = 0.0f;
		numberOfWrongAnswers = 0;

		// Hashes are computed once here so the Animator can be driven by state hash later, as Hint
		// does with lostCoinsState.
		bingos.bingoStateHash = Animator.StringToHash ("Base Layer.Bingo2Animation");

		//hints
		timeInt = 30;
		// A hint marker stays visible 1.5 s. The hint button waits 10 s of inactivity before it
		// animates to draw attention.
		hints.hintDisableTime = 1.5f;
		hints.hintInactivityTime = 10;

		hints.lostCoinsState = Animator.StringToHash ("Base Layer.LoseCoins");
		hints.buyCoinsState = Animator.StringToHash ("Base Layer.BuyHints");
		
		// Gives menuManager the five menus it manages, then hides each one so only the menu that
		// StartGame shows appears.
		menuManager.disabledObjects = new GameObject[5];
		menuManager.disabledObjects[0] = menus.pauseMenu;
		menuManager.disabledObjects[1] = menus.highScoreMenu;
		menuManager.disabledObjects[2] = menus.penaltyPauseMenu;
		menuManager.disabledObjects[3] = menus.gamePlayMenu;
		menuManager.disabledObjects[4] = menus.videoForCoinsMenu;
		
		menuManager.DisableObject(menus.pauseMenu);
		menuManager.DisableObject(menus.highScoreMenu);
		menuManager.DisableObject(menus.penaltyPauseMenu);
		menuManager.DisableObject(menus.gamePlayMenu);
		menuManager.DisableObject(menus.videoForCoinsMenu);
	
		//show level
		if (GeneralSettings.currentLevel==(int)Level.LevelFive)
		{
			// The game number picks one of six game objects. Any other number activates none.
			switch (GeneralSettings.gameNumberInLevel[(int)Level.LevelFive])
			{
			case (1):
				if (!games.game1.activeSelf)
				{
					games.game1.SetActive(true);
				}
				break;
				
			case (2):
				if (!games.game2.activeSelf)
				{
					games.game2.SetActive(true);
				}
				break;
				
			case (3):
				if (!games.game3.activeSelf)
				{
					games.game3.SetActive(true);
				}
				break;

			case (4):
				if (!games.game4.activeSelf)
				{
					games.game4.SetActive(true);
				}
				break;

			case (5):
				if (!games.game5.activeSelf)
				{
					games.game5.SetActive(true);
				}
				break;

			case (6):
				if (!games.game6.activeSelf)
				{
					games.game6.SetActive(true);
				}
				break;

			}
		}
		else if (GeneralSettings.currentLevel==8)
		{
			// For currentLevel 8, only game number 1 exists and maps to gameTA.
			switch (GeneralSettings.gameNumberInLevel[8])
			{
			case (1):
				if (!games.gameTA.activeSelf)
				{
					games.gameTA.SetActive(true);
				}
				break;
			}
		}
		
		// StartGame sets Variables.startGame, so the timers and per-frame game logic begin 1.25 s
		// after Awake.
		Invoke ("StartGame", startGameTime);
		
		// Only enables the hint button when coins cover a hint. It never disables it.
		CheckCoinsForHint ();

		//Sound manager
		SoundManager.Instance.BackgroundMenuMusicStop ();
		// Swaps menu music for in-game music.
		SoundManager.Instance.BackgroundMusicPlay ();

		//Change font for russian
		ChangeFontForRussian ();
	}

	/* ChangeFontForRussian */
	public void ChangeFontForRussian() {
		//Pravimo razliku ako je izabran ruski jezik a trenutno koristi se obican font
		if (PlayerPrefs.GetString ("choosenLanguage") == "_rus" && currentUsedFont != russianFont) {
			// Resources.FindObjectsOfTypeAll also returns inactive objects, so Texts in hidden
			// menus switch font too. Only Texts that still use normalFont are changed.
			currentUsedFont = russianFont;
			Text[] texts = Resources.FindObjectsOfTypeAll<Text> ();
			foreach (Text txt in texts) {
				if (txt.font == normalFont) {
					txt.font = russianFont;
				}
			}
		}

		//Pravimo razliku ako je izabran engleski jezik a koristi se ruski font (ako sada nije promenjen jezik na engleski)
		if (PlayerPrefs.GetString ("choosenLanguage") != "_rus" && currentUsedFont == russianFont) {
			// The reverse swap runs only if the Russian font was applied before and another
			// language is now chosen.
			currentUsedFont = normalFont;
			Text[] texts = Resources.FindObjectsOfTypeAll<Text> ();
			foreach (Text txt in texts) {
				if (txt.font == russianFont) {
					txt.font = normalFont;
				}
			}
		}
	}

	/* START GAME */
	private void StartGame()
	{
		//show page for game
		menuManager.ShowMenu(menus.gamePlayMenu);
		
		// From here Update runs the hint and wrong-answer logic each frame.
		Variables.startGame = true;
		
		// The combo bar starts empty with no tier, so the first find gives 2x.
		combos.comboFull.fillAmount = 0.0f;
		combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
		
		playTime = 0;
		seconds = 0;
		minutes = 0;

		// Level five counts play time up. Level 8 counts timeInt down from its start value.
		if (GeneralSettings.currentLevel==(int)Level.LevelFive)
		{
			StartCoroutine(Playtimer());
		}
		else if (GeneralSettings.currentLevel==8)
		{
			// Shows minutes (zero here) and a literal 30, which matches the timeInt value Awake
			// sets.
			timeText.text = string.Format("{0:00}:{1:00}", minutes, 30);
			StartCoroutine(CountdownTimer());
		}

	}

	/* UPDATE */
	void Update()
	{
		if (Variables.startGame)
		{
			// Hint timers only advance while the game runs, so a pause freezes them.
			HintBtnInactivity();
			DisableHintAfterSeconds();
			
			//timer za wrong answers
			if(isWrongAnswer)
			{
				// The window drains only while a wrong answer is pending.
				timerForWrongAnswers -= Time.deltaTime;
			}
			
			// Once the 2 s window runs out, the wrong-answer count returns to zero. Five wrong
			// taps therefore count only if each comes within 2 s of the previous one.
			if(timerForWrongAnswers <= 0.0f)
			{
				timerForWrongAnswers = 0.0f;
				numberOfWrongAnswers = 0; 
				
				isWrongAnswer = false;
			}
			
			// Checked after the window update, so a fifth wrong tap that arrives in time triggers
			// the penalty this frame.
			PauseGameOnFiveWrongAnswers();
		}
		
		// Runs outside the startGame check so Escape can also resume a paused game.
		PauseGameOnBackspace();
	}

	/* PauseGameOnBackspace */
	private void PauseGameOnBackspace()
	{
		// Escape toggles: it pauses a running game, or resumes one that Variables.pauseOn marks as
		// paused.
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			if (Variables.startGame)
			{
				PauseGame();
			}
			else if (Variables.pauseOn)
			{
				ResumeGame();
			}
		}
	}

	/* Playtimer */
	private IEnumerator Playtimer()
	{
		while(Variables.startGame)
		{
			// The flag is checked only before each wait, so a pause that lands mid-wait still lets
			// one more tick through before the loop ends.
			yield return new WaitForSeconds(1.0f);
			playTime++;
			// For example, playTime 125 gives seconds 5 and minutes 2, shown as 02:05. Minutes
			// wrap after 59.
			seconds = playTime % 60;
			minutes = (playTime / 60) % 60;
			timeText.text = string.Format("{0:00}:{1:00}", minutes, seconds);
		}
	}

	/* CountdownTimer */
	private IEnumerator CountdownTimer()
	{
		while(Variables.startGame)
		{
			yield return new WaitForSeconds(1.0f);

			// Each second lowers timeInt by one. Ticks that start at 5 through 1 play the clock
			// sound, so it sounds for the last five seconds.
			if (timeInt > 0) {
				if (timeInt<=5 && timeInt>0)
				{
					SoundManager.Instance.ClockPlay ();
				}
				timeInt--;
				// For example, timeInt 30 becomes 29 and shows 00:29.
				seconds = timeInt % 60;
				minutes = (timeInt / 60) % 60;
				timeText.text = string.Format ("{0:00}:{1:00}", minutes, seconds);
			}
			else{
				// At zero, the display holds 00:00, and the end sounds repeat each second for as
				// long as startGame stays true.
				timeText.text = string.Format ("{0:00}:{1:00}", minutes, timeInt);
				SoundManager.Instance.ClockPlayStop();
				SoundManager.Instance.ClockEndPlay();
			}
		}
	}

	/* HintBtnInactivity */
	private void HintBtnInactivity()
	{
		// The inactivity countdown runs only while no hint is showing and a hint is affordable.
		// Below zero it nudges the button and restarts at 10. In the remaining case it is held at
		// 10.
		if(hints.hintInactivityTime >= 0.0f && !hints.hintOn && GeneralSettings.coins >= GeneralSettings.coinsForHint)
		{
			hints.hintInactivityTime -= Time.deltaTime;
		}
		else if(!hints.hintOn && GeneralSettings.coins >= GeneralSettings.coinsForHint)
		{
			// With the reset to 10, an idle player who can afford a hint sees the button animate
			// about every 10 s.
			hints.buttonHintAnimHolder.animation.Play();
			SoundManager.Instance.SoundHintInactivity();
			hints.hintInactivityTime = 10;
		}
		else if(hints.hintOn || GeneralSettings.coins < GeneralSettings.coinsForHint)
		{
			hints.hintInactivityTime = 10;
		}
	}
	
	/* DisableHintAfterSeconds */
	private void DisableHintAfterSeconds()
	{
		if(hints.hintOn)
		{
			// A shown hint lasts hintDisableTime seconds. Then its markers are hidden and both
			// hint timers return to their start values.
			hints.hintDisableTime -= Time.deltaTime;
			if (hints.hintDisableTime <= 0.0f)
			{
				hints.hintOn = !hints.hintOn;
				// FindGameObjectsWithTag returns only active objects, which are the markers still
				// showing.
				GameObject[] hintsArray = GameObject.FindGameObjectsWithTag("Hint");
				for (var i = 0; i < hintsArray.Length; i++) {
					hintsArray[i].SetActive(false); 
				}
				hints.hintInactivityTime = 10;
				hints.hintDisableTime = 1.5f;
				// The hint button was disabled when the hint showed. It is re-enabled here only if
				// coins still cover another hint.
				CheckCoinsForHint();
			}
		}
	}
	
	/* WaitForAnimation */
	public IEnumerator WaitForAnimation(Animator animator)
	{
		// Polls layer 0 each frame until the current state has played through once (normalizedTime
		// reaches 1). Only then is the game hidden behind the pause menu.
		AnimatorStateInfo animationState;
		do
		{
			yield return null;
			animationState = animator.GetCurrentAnimatorStateInfo(0);
		} while (animationState.normalizedTime < 1.0f);

		// Hides the same game object that Awake or ResumeGame activated.
		if (GeneralSettings.currentLevel==(int)Level.LevelFive)
		{
			switch (GeneralSettings.gameNumberInLevel[(int)Level.LevelFive])
			{
			case (1):
				games.game1.SetActive(false);
				break;

			case (2):
				games.game2.SetActive(false);
				break;
				
			case (3):
				games.game3.SetActive(false);
				break;
				
			case (4):
				games.game4.SetActive(false);
				break;
				
			case (5):
				games.game5.SetActive(false);
				break;
				
			case (6):
				games.game6.SetActive(false);
				break;
				
			}
		}
		else if (GeneralSettings.currentLevel==8)
		{
			switch (GeneralSettings.gameNumberInLevel[8])
			{
			case (1):
				games.gameTA.SetActive(false);
				break;
			}
		}
		
		// Ends the running timer coroutine. ResumeGame starts a new one after the pause menus
		// close.
		StopAllCoroutines();
		ResetCombo();
		// DisableHint also re-enables the hint button, ready for play to resume.
		DisableHint();

		SoundManager.Instance.BackgroundMusicStop ();
		SoundManager.Instance.BackgroundMenuMusicPlay ();
		SoundManager.Instance.SoundClickPlay ();
	}

	/* PauseGame */
	public void PauseGame()
	{
		// The menu is shown first, then the flags stop Update and let the timer loops end.
		menuManager.ShowMenu(menus.pauseMenu);
		
		Variables.startGame = false;
		Variables.pauseOn = true;
		
		
		// The game object stays visible until the pause menu's opening animation finishes.
		StartCoroutine(WaitForAnimation(menus.pauseMenu.GetComponent<Animator>()));
		BannerAndInterstital.Instance.ShowBanner ();
	}

	/* ResumeGame */
	public void ResumeGame()
	{
		BannerAndInterstital.Instance.HideBanner ();

		// The game object is reactivated below because WaitForAnimation may already have hidden
		// it.
		menuManager.ShowMenu(menus.gamePlayMenu);
		
		// It also stops a WaitForAnimation that is still polling, so that coroutine cannot hide
		// the game after the resume.
		StopAllCoroutines(); // also ends a timer that a pause shorter than its animation left waiting
		// The startGame flag and the timer restart wait until both pause menus are inactive.
		StartCoroutine(WaitForPauseMenuToClose());

		if (GeneralSettings.currentLevel==(int)Level.LevelFive)
		{
			switch (GeneralSettings.gameNumberInLevel[(int)Level.LevelFive])
			{
			case (1):
				if (!games.game1.activeSelf)
				{
					games.game1.SetActive(true);
				}
				break;
				
			case (2):
				if (!games.game2.activeSelf)
				{
					games.game2.SetActive(true);
				}
				break;
				
			case (3):
				if (!games.game3.activeSelf)
				{
					games.game3.SetActive(true);
				}
				break;
				
			case (4):
				if (!games.game4.activeSelf)
				{
					games.game4.SetActive(true);
				}
				break;
				
			case (5):
				if (!games.game5.activeSelf)
				{
					games.game5.SetActive(true);
				}
				break;
				
			case (6):
				if (!games.game6.activeSelf)
				{
					games.game6.SetActive(true);
				}
				break;
				
			}
		}
		else if (GeneralSettings.currentLevel==8)
		{
			switch (GeneralSettings.gameNumberInLevel[8])
			{
			case (1):
				if (!games.gameTA.activeSelf)
				{
					games.gameTA.SetActive(true);
				}
				break;
			}
		}

		SoundManager.Instance.BackgroundMenuMusicStop ();
		SoundManager.Instance.BackgroundMusicPlay ();
		SoundManager.Instance.SoundClickPlay ();
	}
	
	/* WaitForPauseMenuToClose */
	IEnumerator WaitForPauseMenuToClose()
	{
		// The do-while waits at least one frame before it checks. Both the normal and the penalty
		// pause menu must be gone.
		do
		{
			yield return null;
		} while (menus.pauseMenu.activeSelf || menus.penaltyPauseMenu.activeSelf);
		
		Variables.startGame = true;
		Variables.pauseOn = false;

		// Playtimer continues from the current playTime and CountdownTimer from timeInt, since
		// neither is reset here.
		if (GeneralSettings.currentLevel==(int)Level.LevelFive)
		{
			StartCoroutine(Playtimer());
		}
		else if (GeneralSettings.currentLevel==8)
		{
			StartCoroutine(CountdownTimer());
		}
	}
	
	/* CHANGE OBJECT IN LIST */
	public void ChangeObjectInList(string key, string value)
	{
		// Only value is compared. The first slot whose text matches is refilled. If no slot
		// matches, nothing changes and no collider is enabled.
		if(items.item1text.text.Equals(value))
		{
			SetAndRemoveText(items.item1text, items.item1AnimHolder);
		}
		else if(items.item2text.text.Equals(value))
		{
			SetAndRemoveText(items.item2text, items.item2AnimHolder);
		}
		else if(items.item3text.text.Equals(value))
		{
			SetAndRemoveText(items.item3text, items.item3AnimHolder);
		}
		else if(items.item4text.text.Equals(value))
		{
			SetAndRemoveText(items.item4text, items.item4AnimHolder);
		}
	}
	
	/* SET AND REMOVE TEXT IN ITEM LIST */
	private void SetAndRemoveText(Text itemText, GameObject itemAnimationHolder)
	{
		// The slot takes the next pending name and plays its appear animation. When none remain,
		// it empties and plays the disappear animation.
		if(hiddenObjectsDictionary.Count > 0)
		{
			itemText.text = hiddenObjectsDictionary.First().Value;
			itemAnimationHolder.animation.Play("ItemsAnimation");
		}
		else
		{
			itemText.text = string.Empty;
			itemAnimationHolder.animation.Play("ItemsDisapearAnimation");
		}
		
		// Unlocks the object whose name was just shown. For example, if the first key is "Mask",
		// Object_2's collider is enabled and that entry is removed.
		EnableCollider();
	}
	
	/* ENABLE COLLIDER */
	public void EnableCollider()
	{
		if(hiddenObjectsDictionary.Count > 0)
		{
			// Each known key maps to one scene object, and only its collider is enabled, so only
			// objects in the list can be tapped.
			switch(hiddenObjectsDictionary.First().Key)
			{
			case "Golden Frame": GameObject.Find("Object_1").collider2D.enabled = true;
				break;
				
			case "Mask": GameObject.Find("Object_2").collider2D.enabled = true;
				break;
				
			case "Guitar": GameObject.Find("Object_3").collider2D.enabled = true;
				break;
				
			case "Pitcher": GameObject.Find("Object_4").collider2D.enabled = true;
				break;
				
			case "Vase": GameObject.Find("Object_5").collider2D.enabled = true;
				break;
				
			case "Jam Jar": GameObject.Find("Object_6").collider2D.enabled = true;
				break;
				
			case "Angel": GameObject.Find("Object_7").collider2D.enabled = true;
				break;
				
			case "Parrot": GameObject.Find("Object_8").collider2D.enabled = true;
				break;
				
			case "Ballet Shoes": GameObject.Find("Object_9").collider2D.enabled = true;
				break;
				
			case "Bells": GameObject.Find("Object_10").collider2D.enabled = true;
				break;
				
			case "Books": GameObject.Find("Object_11").collider2D.enabled = true;
				break;
				
			case "Shewing Machine": GameObject.Find("Object_12").collider2D.enabled = true;
				break;
				
			case "Timer": GameObject.Find("Object_13").collider2D.enabled = true;
				break;
				
			case "Cocktail": GameObject.Find("Object_14").collider2D.enabled = true;
				break;
				
			case "Coffee": GameObject.Find("Object_15").collider2D.enabled = true;
				break;
				
			case "Raspberry": GameObject.Find("Object_16").collider2D.enabled = true;
				break;
				
			case "Shaving Brush": GameObject.Find("Object_17").collider2D.enabled = true;
				break;
				
			case "Cherries": GameObject.Find("Object_18").collider2D.enabled = true;
				break;
				
			case "Cupcake": GameObject.Find("Object_19").collider2D.enabled = true;
				break;
				
			case "Monkey": GameObject.Find("Object_20").collider2D.enabled = true;
				break;
				
			case "Hat": GameObject.Find("Object_21").collider2D.enabled = true;
				break;
				
			case "Ship": GameObject.Find("Object_22").collider2D.enabled = true;
				break;
				
			case "Present": GameObject.Find("Object_23").collider2D.enabled = true;
				break;
				
			case "Ballet Dancer": GameObject.Find("Object_24").collider2D.enabled = true;
				break;
				
			case "Clown": GameObject.Find("Object_25").collider2D.enabled = true;
				break;
				
			case "Binoculars": GameObject.Find("Object_26").collider2D.enabled = true;
				break;
				
			case "Butterfly": GameObject.Find("Object_27").collider2D.enabled = true;
				break;
				
			case "Goblet": GameObject.Find("Object_28").collider2D.enabled = true;
				break;
				
			case "Microscope": GameObject.Find("Object_29").collider2D.enabled = true;
				break;
				
			case "Santa Claus": GameObject.Find("Object_30").collider2D.enabled = true;
				break;
				
			case "Frog": GameObject.Find("Object_31").collider2D.enabled = true;
				break;
				
			case "Oranges": GameObject.Find("Object_32").collider2D.enabled = true;
				break;
				
			case "Bottle": GameObject.Find("Object_33").collider2D.enabled = true;
				break;
				
			case "Cat": GameObject.Find("Object_34").collider2D.enabled = true;
				break;
				
			case "Bunny": GameObject.Find("Object_35").collider2D.enabled = true;
				break;
				
			case "Red Rose": GameObject.Find("Object_36").collider2D.enabled = true;
				break;
				
			case "Perfume": GameObject.Find("Object_37").collider2D.enabled = true;
				break;
				
			case "Owl": GameObject.Find("Object_38").collider2D.enabled = true;
				break;
				
			case "Lipstick": GameObject.Find("Object_39").collider2D.enabled = true;
				break;
				
			case "Pipe": GameObject.Find("Object_40").collider2D.enabled = true;
				break;
				
			case "Yellow Roses": GameObject.Find("Object_41").collider2D.enabled = true;
				break;
				
			case "Umbrella": GameObject.Find("Object_42").collider2D.enabled = true;
				break;
			}
			
			// The first entry is removed even when its key matches no case. Each call therefore
			// shrinks the dictionary by one.
			hiddenObjectsDictionary.Remove(hiddenObjectsDictionary.First().Key);
		}
	}
	
	/* ADD SCORE */
	public void AddScore(int pointsPerObject)
	{
		// The first true tier flag wins. For example, 3x with pointsPerObject 10 adds 30. With no
		// tier the points are added once.
		if(combos.combo2x)
			pointsSum += 2*pointsPerObject;
		else if(combos.combo3x)
			pointsSum += 3*pointsPerObject;
		else if(combos.combo4x)
			pointsSum += 4*pointsPerObject;
		else if(combos.combo5x)
			pointsSum += 5*pointsPerObject;
		else if(combos.combo6x)
			pointsSum += 6*pointsPerObject;
		else
			pointsSum += 1*pointsPerObject;
		
		GeneralSettings.pointsSum = pointsSum;
	}
	
	/* FILL COMBO */
	public void FillCombo()
	{
		// Each find refills the bar and steps the tier up: none, 2x, 3x, 4x, 5x, 6x, with 6x
		// holding at the top.
		if(numberOfHiddenObjects > 0)
		{
			if(combos.comboFull.fillAmount == 0.0f)
			{
				combos.comboFull.fillAmount = 1.0f;
				combos.combo2x = true;
			}
			else if(combos.comboFull.fillAmount < 1.0f && combos.combo2x == true)
			{
				combos.comboFull.fillAmount = 1.0f;
				combos.combo2x = false;
				combos.combo3x = true;
			}
			else if(combos.comboFull.fillAmount < 1.0f && combos.combo3x == true)
			{
				combos.comboFull.fillAmount = 1.0f;
				combos.combo2x = combos.combo3x = false;
				combos.combo4x = true;
			}
			else if(combos.comboFull.fillAmount < 1.0f && combos.combo4x == true)
			{
				combos.comboFull.fillAmount = 1.0f;
				combos.combo2x = combos.combo3x = combos.combo4x = false;
				combos.combo5x = true;
			}
			else if(combos.comboFull.fillAmount < 1.0f && combos.combo5x == true)
			{
				combos.comboFull.fillAmount = 1.0f;
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
				combos.combo6x = true;
			}
			else if(combos.comboFull.fillAmount < 1.0f && combos.combo6x == true)
			{
				combos.comboFull.fillAmount = 1.0f;
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
				combos.combo6x = true;
			}
		}
		
		// The sound and the inactivity reset happen even when the count of hidden objects is zero.
		SoundManager.Instance.SoundCorrectPlay();
		
		hints.hintInactivityTime = 10;
	}
	
	/* COMBO BY TIME */
	public void ComboByTime()
	{
		if(combos.combo2x)
		{
			// Drains one third per second. A full bar empties in 3 s, so a find within that time
			// keeps the tier. For example, 0.6 s after a refill the bar is at 0.8.
			combos.comboFull.fillAmount -= (1.0f/3.0f) * Time.deltaTime;
			// Reaching zero clears every tier, so the next FillCombo starts again at 2x.
			if(combos.comboFull.fillAmount <= 0.0f)
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
		}
		else if(combos.combo3x)
		{
			// Lower flags are cleared here so only the active tier stays set.
			combos.combo2x = false;
			combos.comboFull.fillAmount -= (1.0f/3.0f) * Time.deltaTime;
			if(combos.comboFull.fillAmount <= 0.0f)
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
		}
		else if(combos.combo4x)
		{
			combos.combo2x = combos.combo3x = false;
			combos.comboFull.fillAmount -= (1.0f/3.0f) * Time.deltaTime;
			if(combos.comboFull.fillAmount <= 0.0f)
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
		}
		else if(combos.combo5x)
		{
			combos.combo2x = combos.combo3x = combos.combo4x = false;
			combos.comboFull.fillAmount -= (1.0f/3.0f) * Time.deltaTime;
			if(combos.comboFull.fillAmount <= 0.0f)
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
		}
		else if(combos.combo6x)
		{
			combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
			combos.comboFull.fillAmount -= (1.0f/3.0f) * Time.deltaTime;
			if(combos.comboFull.fillAmount <= 0.0f)
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
		}
		else
		{
			// No tier is active, so the bar is left as it is.
			combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
		}
	}
	
	/* WRONG */
	public void WrongAnswer()
	{
		isWrongAnswer = true;
		// Each wrong tap restarts the 2 s window and adds one to the count.
		timerForWrongAnswers = 2.0f;
		
		if(timerForWrongAnswers >= 0.0f)
			numberOfWrongAnswers++;
		
		/* WRONG */
		Ray ray 					= Camera.main.ScreenPointToRay(Input.mousePosition);
		// The marker goes to the tap's ray origin at z 20.
		Vector3 pos 				= ray.origin;
		GameObject wrongAnswer 		= WrongAnswerObjectPooler.instance.GetPooledObject();

		// When the pool has no free marker, none shows; the sound, the combo reset and the hint
		// reset still follow.
		if (wrongAnswer != null) {
			wrongAnswer.transform.position = new Vector3(pos.x, pos.y, 20);
			wrongAnswer.transform.rotation = transform.rotation;
			wrongAnswer.SetActive(true);
		}


		SoundManager.Instance.SoundWrongPlay();
		// A wrong tap drops the combo and hides any hint, which re-enables the hint button.
		ResetCombo();
		DisableHint();
	}
	
	/* RESET WRONG ANSWERS */
	public void ResetWrongAnswers()
	{
		// Does nothing while the count is zero. Otherwise it clears the window and hides active
		// markers tagged WrongAnswer.
		if(numberOfWrongAnswers > 0)
		{
			numberOfWrongAnswers = 0;
			timerForWrongAnswers = 0.0f;
			isWrongAnswer = false;
			GameObject[] wrongArray = GameObject.FindGameObjectsWithTag("WrongAnswer");
			if (wrongArray != null)
			{
				for (var i = 0; i < wrongArray.Length; i++) {
					wrongArray[i].SetActive(false);
				}
			}
			else
			{
				Debug.LogWarning("wrongArray is null: " + wrongArray);
			}
		}
	}
	
	/* PAUSE GAME ON FIVE WRONG ANSWERS */
	public void PauseGameOnFiveWrongAnswers()
	{
		if(numberOfWrongAnswers >= 5)
		{
			// The counters are cleared first, so the penalty fires once per five wrong taps.
			numberOfWrongAnswers = 0;
			timerForWrongAnswers = 0.0f;
			isWrongAnswer = false;
			
			// PauseGame shows the pause menu, which is then swapped for the penalty menu.
			// WaitForPauseMenuToClose also waits on that menu.
			PauseGame();
			
			if(menus.pauseMenu.activeSelf)
				menus.pauseMenu.SetActive(false);
			
			menuManager.ShowMenu(menus.penaltyPauseMenu);
			// Calls the penalty script's Start again, so its setup reruns on each penalty.
			scripts.penaltyPauseMenuScript.SendMessage("Start");
		}
	}
	
	/* RESET COMBO */
	public void ResetCombo()
	{
		combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
		combos.comboFull.fillAmount = 0.0f;
	}
	
	/* HINT */
	public void Hint()
	{
		// A hint can be requested only when none is showing. Without enough coins, the coin offer
		// opens instead.
		if(!hints.hintOn)
		{
			if(GeneralSettings.coins >= GeneralSettings.coinsForHint)
			{
				HintTheObject();
				// Only a hint that shows is paid for. The coin balance is saved as soon as it is spent.
				if(hints.hintOn)
				{
					GeneralSettings.coins -= GeneralSettings.coinsForHint;
					PlayerPrefs.SetInt("coins", GeneralSettings.coins);
					PlayerPrefs.Save();
					// Restarts the lost-coins animation from its beginning on every paid hint.
					hints.lostCoinsAnimator.Play(hints.lostCoinsState, -1, 0.0f);
				}
			}
			else
			{
				Debug.LogWarning("coins<: ");
				BuyCoins ();
			}
		}
		
		// Asking for a hint drops the combo, whether or not a hint was shown.
		ResetCombo();
		SoundManager.Instance.SoundClickPlay();
	}
	
	/* HINT THE OBJECT */
	private void HintTheObject()
	{
		// Scans the children of HiddenObjects in order and marks the first one whose collider is
		// enabled, that is, an object that EnableCollider has unlocked.
		GameObject hiddenObjects = GameObject.Find("HiddenObjects");
		
		if(hiddenObjects != null)
		{
			int size = hiddenObjects.transform.childCount;
			
			for(int i = 0; i < size; i++)
			{
				if (hiddenObjects.transform.GetChild(i).collider2D.enabled)
				{
					GameObject hint = HintObjectPooler.instance.GetPooledObject();
					if (hint == null) {
						// With no free pooled marker, hintOn stays false, so Hint charges no
						// coins.
						return;
					}

					hints.hintOn = true;
					// The marker copies the object's x and y, its rotation, and z 20.
					hint.transform.position = new Vector3(hiddenObjects.transform.GetChild(i).transform.position.x, hiddenObjects.transform.GetChild(i).transform.position.y, 20);
					hint.transform.rotation = hiddenObjects.transform.GetChild(i).transform.rotation;
					hint.SetActive(true);
					if (hint.activeInHierarchy)
					{
						DisableBtnHint();
					}
					// Only one object is marked per hint.
					break;
				}
			}
		}
		else
		{
			Debug.LogWarning("hiddenObjects is null: " + hiddenObjects);
		}
	}
	
	/* DISABLE HINT */
	public void DisableHint()
	{
		// Resets hint state and both timers, hides active hint markers, and re-enables the button
		// whatever the coin balance.
		hints.hintOn = false;
		hints.hintDisableTime = 1.5f;
		hints.hintInactivityTime = 10;
		GameObject[] hintsArray = GameObject.FindGameObjectsWithTag("Hint");
		if (hintsArray != null)
		{
			for (var i = 0; i < hintsArray.Length; i++) {
				hintsArray[i].SetActive(false); 
			}
			EnableBtnHint();
		}
		else
		{
			Debug.LogWarning("hintsArray is null: " + hintsArray);
		}
	}
	
	/* CHECK COINS FOR HINT */
	private void CheckCoinsForHint()
	{
		if(GeneralSettings.coins >= GeneralSettings.coinsForHint)
		{
			EnableBtnHint();
		}
	}
	
	/* ENABLE BTN HINT */
	private void EnableBtnHint()
	{
		hints.btnHint.interactable = true;
	}
	
	/* DISABLE BTN HINT */
	private void DisableBtnHint()
	{
		hints.btnHint.interactable = false;
	}
	
	/* BUY COINS */
	private void BuyCoins()
	{
		try
		{
			// Opens the coin offer and pauses play. It sets the same flags PauseGame sets and
			// hides the game object at once.
			menuManager.ShowMenu(menus.videoForCoinsMenu);

			Variables.startGame = false;
			Variables.pauseOn = true;
			StopAllCoroutines(); // ends the running timer now; the answer starts a new one
			
			if (GeneralSettings.currentLevel==(int)Level.LevelFive)
			{
				switch (GeneralSettings.gameNumberInLevel[(int)Level.LevelFive])
				{
				case (1):
					if (games.game1.activeSelf)
					{
						games.game1.SetActive(false);
					}
					break;
					
				case (2):
					if (games.game2.activeSelf)
					{
						games.game2.SetActive(false);
					}
					break;
					
				case (3):
					if (games.game3.activeSelf)
					{
						games.game3.SetActive(false);
					}
					break;
					
				case (4):
					if (games.game4.activeSelf)
					{
						games.game4.SetActive(false);
					}
					break;
					
				case (5):
					if (games.game5.activeSelf)
					{
						games.game5.SetActive(false);
					}
					break;
					
				case (6):
					if (games.game6.activeSelf)
					{
						games.game6.SetActive(false);
					}
					break;
					
				}
			}
			else if (GeneralSettings.currentLevel==8)
			{
				switch (GeneralSettings.gameNumberInLevel[8])
				{
				case (1):
					if (games.gameTA.activeSelf)
					{
						games.gameTA.SetActive(false);
					}
					break;
				}
			}
			
			ResetCombo();
			// Clears the combo and any hint before the offer is shown.
			DisableHint();

			SoundManager.Instance.BackgroundMusicStop ();
			SoundManager.Instance.BackgroundMenuMusicPlay ();
			SoundManager.Instance.SoundClickPlay ();
		}
		catch (UnityException ex)
		{
			// A UnityException raised in these steps is logged. Any steps after it are skipped.
			Debug.LogError("ex.Message: " + ex.Message);
		}
	}
	
	/* VIDEO FOR COINS YES */
	public void VideoForCoinsYes()
	{
		// Play resumes at once after the ad is requested. Coins are not added in this method.
		BannerAndInterstital.Instance.WatcUnityAdsVideoForCoins ();
		
		Variables.startGame = true;
		Variables.pauseOn = false;
		
		if (GeneralSettings.currentLevel==(int)Level.LevelFive)
		{
			switch (GeneralSettings.gameNumberInLevel[(int)Level.LevelFive])
			{
			case (1):
				if (!games.game1.activeSelf)
				{
					games.game1.SetActive(true);
				}
				break;
				
			case (2):
				if (!games.game2.activeSelf)
				{
					games.game2.SetActive(true);
				}
				break;
				
			case (3):
				if (!games.game3.activeSelf)
				{
					games.game3.SetActive(true);
				}
				break;
				
			case (4):
				if (!games.game4.activeSelf)
				{
					games.game4.SetActive(true);
				}
				break;
				
			case (5):
				if (!games.game5.activeSelf)
				{
					games.game5.SetActive(true);
				}
				break;
				
			case (6):
				if (!games.game6.activeSelf)
				{
					games.game6.SetActive(true);
				}
				break;
				
			}
			// A new Playtimer continues from playTime, since BuyCoins stopped the old one without
			// resetting it.
			StartCoroutine(Playtimer());
		}
		else if (GeneralSettings.currentLevel==8)
		{
			switch (GeneralSettings.gameNumberInLevel[8])
			{
			case (1):
				if (!games.gameTA.activeSelf)
				{
					games.gameTA.SetActive(true);
				}
				break;
			}
			StartCoroutine(CountdownTimer());
		}

		SoundManager.Instance.BackgroundMenuMusicStop ();
		SoundManager.Instance.BackgroundMusicPlay ();
		SoundManager.Instance.SoundClickPlay ();
		SoundManager.Instance.SoundClickPlay ();
		menuManager.ShowMenu (menus.gamePlayMenu);

	}
	
	/* VIDEO FOR COINS NO */
	public void VideoForCoinsNo()
	{
		// Resumes as VideoForCoinsYes does, without requesting the ad.
		Variables.startGame = true;
		Variables.pauseOn = false;
		
		if (GeneralSettings.currentLevel==(int)Level.LevelFive)
		{
			switch (GeneralSettings.gameNumberInLevel[(int)Level.LevelFive])
			{
			case (1):
				if (!games.game1.activeSelf)
				{
					games.game1.SetActive(true);
				}
				break;
				
			case (2):
				if (!games.game2.activeSelf)
				{
					games.game2.SetActive(true);
				}
				break;
				
			case (3):
				if (!games.game3.activeSelf)
				{
					games.game3.SetActive(true);
				}
				break;
				
			case (4):
				if (!games.game4.activeSelf)
				{
					games.game4.SetActive(true);
				}
				break;
				
			case (5):
				if (!games.game5.activeSelf)
				{
					games.game5.SetActive(true);
				}
				break;
				
			case (6):
				if (!games.game6.activeSelf)
				{
					games.game6.SetActive(true);
				}
				break;
				
			}
			StartCoroutine(Playtimer());
		}
		else if (GeneralSettings.currentLevel==8)
		{
			switch (GeneralSettings.gameNumberInLevel[8])
			{
			case (1):
				if (!games.gameTA.activeSelf)
				{
					games.gameTA.SetActive(true);
				}
				break;
			}
			StartCoroutine(CountdownTimer());
		}

		SoundManager.Instance.BackgroundMenuMusicStop ();
		SoundManager.Instance.BackgroundMusicPlay ();
		SoundManager.Instance.SoundClickPlay ();
		SoundManager.Instance.SoundClickPlay ();
		menuManager.ShowMenu (menus.gamePlayMenu);
	}
	
	/* RaycastFunct2D */
	public string RaycastFunct2D(Vector3 v)
	{
		// Converts the screen point to world space. A 2D ray with zero direction hits a collider
		// that overlaps that point.
		Vector2 worldPoint 		= Camera.main.ScreenToWorldPoint(v);
		RaycastHit2D hit 		= Physics2D.Raycast(worldPoint, Vector2.zero);
		
		// Disabled colliders are not hit, so only unlocked objects return a name. Otherwise the
		// result is an empty string.
		if (hit.collider != null)
		{                
			return hit.transform.name;
		}
		
		return string.Empty;
	}
}
