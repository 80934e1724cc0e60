/*
 * Runs one hidden-object round in Unity. Awake resets score, hint and wrong-answer state, hides
 * the registered menus and activates the game object picked by GeneralSettings.currentLevel and
 * gameNumberInLevel. After startGameTime it calls StartGame, which starts a counting-up timer on
 * level 5 or a countdown in time-attack mode. While the static Variables.startGame flag is true,
 * Update runs the hint timers and the wrong-answer window. Pausing, the penalty pause and the
 * coin-video menu clear that flag, stop coroutines and hide the game object; the resume paths set
 * the flag again, reactivate the object and restart the matching timer. Found objects go through
 * ChangeObjectInList, which refills the matching list slot from hiddenObjectsDictionary and
 * enables the next object's collider, while AddScore and FillCombo raise the score and combo tier.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class GameControllerLevelFour : MonoBehaviour {

	/// <summary>
	/// Scene holder that supplies the penalty pause menu's script, which
	/// PauseGameOnFiveWrongAnswers restarts through SendMessage.
	/// </summary>
	public ScriptsL7 scripts;
	/// <summary>
	/// Holds the four list slot texts and their animation holders; Awake blanks the texts and
	/// SetAndRemoveText refills them.
	/// </summary>
	public ItemsL7 items;
	/// <summary>
	/// Shared combo state: the comboFull bar's fillAmount plus the combo2x to combo6x flags that
	/// AddScore reads to pick a multiplier.
	/// </summary>
	public CombosL7 combos;
	/// <summary>
	/// The per-level game objects: game1 to game6 for level 5 and gameTA for time-attack mode; only
	/// the one chosen by gameNumberInLevel is shown or hidden.
	/// </summary>
	public GamesL7 games;
	public MenusL7 menus;
	/// <summary>
	/// Hint state shared by the hint methods: the hintOn flag, the display and inactivity
	/// countdowns, the hint button and its animation holder.
	/// </summary>
	public HintL7 hints;
	public BingoL7 bingos;
	/// <summary>
	/// Shows one menu at a time; Awake registers five menus in its disabledObjects array before
	/// disabling them.
	/// </summary>
	public MenuManager menuManager;

	#region Time
	//----------
	int playTime = 0;
	/// <summary>
	/// Display parts of the running clock, recomputed each tick by Playtimer or CountdownTimer and
	/// written into timeText as "mm:ss".
	/// </summary>
	int minutes = 0;
	int seconds = 0;
	public Text timeText;
	#endregion Time

	#region Item list
	//-----------------

	GameObject item1, item2, item3, item4;
	/// <summary>
	/// Assigned nowhere in this class; the list slots actually used live in items.
	/// </summary>
	Text item1text, item2text, item3text, item4text;
	/// <summary>
	/// Round score; AddScore adds to it and copies the total into GeneralSettings.pointsSum, and
	/// Awake resets both to 0.
	/// </summary>
	[HideInInspector]
	public int pointsSum;
	/// <summary>
	/// FillCombo raises the combo only while this is above 0; Awake resets it to 0 and other code
	/// is expected to set it.
	/// </summary>
	[HideInInspector]
	public int numberOfHiddenObjects;
	/// <summary>
	/// Each entry's key names a hidden object for EnableCollider and its value is the text shown in
	/// a list slot; entries are consumed from the front, one per found object.
	/// </summary>
	[HideInInspector]
	public Dictionary<string, string> hiddenObjectsDictionary;

	/// <summary>
	/// Seconds between Awake and the delayed StartGame call; Awake sets it to 1.25.
	/// </summary>
	[HideInInspector]
	public float startGameTime;

	#endregion Item list

	#region Wrong answers
	//-------------------

	[HideInInspector]
	public float timerForWrongAnswers;

	/// <summary>
	/// True while the 2-second wrong-answer window is open; Update only drains timerForWrongAnswers
	/// while this is set.
	/// </summary>
	bool isWrongAnswer = false;
	/// <summary>
	/// Misses inside the current window; five of them trigger PauseGameOnFiveWrongAnswers.
	/// </summary>
	[HideInInspector]
	public int numberOfWrongAnswers;

	#endregion Wrong answers

    /// <summary>
    /// Seconds left in time-attack mode; Awake sets 30 and CountdownTimer lowers it by one each
    /// second. It is a field, so a restarted countdown continues from the value left before the
    /// pause.
    /// </summary>
    int timeInt;


    /// <summary>
    /// The font the UI texts use by default; ChangeFontForRussian swaps texts between this and
    /// russianFont.
    /// </summary>
    public Font normalFont;
    public Font russianFont;

    /// <summary>
    /// Records which of the two fonts was last applied, so ChangeFontForRussian only walks all
    /// texts when the language and the applied font disagree.
    /// </summary>
    public Font currentUsedFont;

    /// <summary>
    /// Public access to the remaining countdown seconds, so other code can read or change the
    /// time-attack clock.
    /// </summary>
    public int TimeInt
    {
        get
        {
            return timeInt;
        }
        set
        {
            timeInt = value;
        }
    }

	#region Start
	//-----------
	void Awake() {

        // The current level is saved to PlayerPrefs and flushed at once, so it persists even if
        // the session ends during the round.
        PlayerPrefs.SetInt("level", GeneralSettings.currentLevel);
        PlayerPrefs.Save();
        print("game in level " + GeneralSettings.currentLevel + ": " + GeneralSettings.gameNumberInLevel[GeneralSettings.currentLevel]);
		startGameTime = 1.25f;
		// Chained assignment sets the hidden-object count, the local score and the shared
		// GeneralSettings score to 0 together.
		numberOfHiddenObjects = pointsSum = GeneralSettings.pointsSum = 0;
		items.item4text.text = items.item3text.text = items.item2text.text = items.item1text.text = string.Empty;
		numberOfWrongAnswers = 0;
		// Animator state names are turned into hashes once here, so later state checks can compare
		// integers.
		bingos.bingoStateHash = Animator.StringToHash("Base Layer.Bingo2Animation");
		// The time-attack round length in seconds; StartGame shows the same 30 seconds as "00:30"
		// before the countdown begins.
		timeInt = 30;
        
		// A shown hint lasts 5 seconds, and the hint button starts nagging after 10 seconds
		// without a hint or a find; DisableHint and DisableHintAfterSeconds reset to the same
		// values.
		hints.hintDisableTime = 5f;
		hints.hintInactivityTime = 10f;
		hints.lostCoinsState = Animator.StringToHash("Base Layer.LoseCoins");
		hints.buyCoinsState = Animator.StringToHash("Base Layer.BuyHints");
		//============ MENU ==============
		menuManager.disabledObjects = new GameObject[5];
		// Registers every menu this controller toggles, so menuManager knows the full set it shows
		// and hides.
		menuManager.disabledObjects[0] = menus.pauseMenu;
		menuManager.disabledObjects[1] = menus.highScoreMenu;
		menuManager.disabledObjects[2] = menus.penaltyPauseMenu;
		menuManager.disabledObjects[3] = menus.gamePlayMenu;
        menuManager.disabledObjects[4] = menus.videoForCoinsMenu;
		
		//Disable menus 
		menuManager.DisableObject(menus.pauseMenu);
		menuManager.DisableObject(menus.highScoreMenu);
		menuManager.DisableObject(menus.penaltyPauseMenu);
		menuManager.DisableObject(menus.gamePlayMenu);
        menuManager.DisableObject(menus.videoForCoinsMenu);

		//Play Level game
		if (GeneralSettings.currentLevel == 5) {

			// Only games 1 to 6 exist for level 5; any other number activates nothing, and the
			// same holds for time-attack numbers other than 1 in the branch below.
			switch (GeneralSettings.gameNumberInLevel[5]) {

			case 1:
				if (!games.game1.activeSelf) {
					games.game1.SetActive(true);
				}
				break;
			case 2:
				if (!games.game2.activeSelf) {
					games.game2.SetActive(true);
				}
				break;
			case 3:
				if (!games.game3.activeSelf) {
					games.game3.SetActive(true);
				}
				break;
			case 4:
				if (!games.game4.activeSelf) {
					games.game4.SetActive(true);
				}
				break;
			case 5:
				if (!games.game5.activeSelf) {
					games.game5.SetActive(true);
				}
				break;
			case 6:
				if (!games.game6.activeSelf) {
					games.game6.SetActive(true);
				}
				break;
			}
		} else if (GeneralSettings.currentLevel == (int)Level.FourTimeAttackMode) {
			switch (GeneralSettings.gameNumberInLevel[(int)Level.FourTimeAttackMode]) {

			case 1:
				if (!games.gameTA.activeSelf) {
					games.gameTA.SetActive(true);
				}
				break;
	
			}
		} else {
		}
		
		//Start BackgroundMusic and start game
		Invoke("StartGame", startGameTime);
		// Enables the hint button when the player already has enough coins; otherwise the button
		// is left in its current state.
		CheckCoinsForHint();
		SoundManager.Instance.BackgroundMenuMusicStop();
		SoundManager.Instance.BackgroundMusicPlay();
        // Runs last, so texts in the menus and game object switched above also get the font swap.
        ChangeFontForRussian();


    }//void Awake

    public void ChangeFontForRussian()
    {
        // Resources.FindObjectsOfTypeAll also returns inactive objects, so hidden menus get the
        // Russian font before they are shown. The currentUsedFont check makes repeat calls with an
        // unchanged language do nothing.
        if (PlayerPrefs.GetString("choosenLanguage") == "_rus" && currentUsedFont != russianFont)
        {
            currentUsedFont = russianFont;
            Text[] texts = Resources.FindObjectsOfTypeAll<Text>();
            foreach (Text text in texts)
            {
                {
                    if (text.font == normalFont)
                    {
                        text.font = russianFont;
                    }
                }
            }
        }
        // Reverse swap when another language is chosen; it only runs if the Russian font was
        // applied earlier, so a first run in any other language touches no text.
        if (PlayerPrefs.GetString("choosenLanguage") != "_rus" && currentUsedFont == russianFont)
        {
            currentUsedFont = normalFont;

            Text[] texts = Resources.FindObjectsOfTypeAll<Text>();
            foreach (Text text in texts)
            {
                {
                    if (text.font == russianFont)
                    {
                        text.font = normalFont;
                       
                    }
                }
            }
        }
    }

	/// <summary>
	/// Called by Invoke from Awake after startGameTime; from here on Update does its per-frame
	/// work, because Variables.startGame becomes true.
	/// </summary>
	void StartGame() {

		menuManager.ShowMenu(menus.gamePlayMenu);
		Variables.startGame = true;
		
		//combos Full set to 0 on start
		combos.comboFull.fillAmount = 0f;
		// Clears every combo tier, so the first find starts again at 2x (see FillCombo).
		combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
		
		//time on start
		playTime = 0;
		seconds = 0; 
		minutes = 0;
        // Playtimer counts up from 0 on level 5; in time-attack mode CountdownTimer counts down
        // from timeInt. Any other level starts no timer.
        if (GeneralSettings.currentLevel == 5)
        {
            StartCoroutine(Playtimer());
        }
        else if (GeneralSettings.currentLevel == (int)Level.FourTimeAttackMode)
        {
            timeText.text = string.Format("{0:00}:{1:00}", minutes, 30);
            StartCoroutine(CountdownTimer());
        }
        else
        {
            //Nothing
        }
		//-------
	}

	#endregion Start

	#region Update
	//------------

	void Update() {

		// Hint timers and the wrong-answer window only run while the game is in play, so they
		// freeze during pause, penalty and coin-video menus.
		if (Variables.startGame == true) {

			HintBtnInactivity();
			DisableHintAfterSeconds();
			
			if (isWrongAnswer) {
		
				// With one frame's time removed per frame, the window closes 2 seconds after the
				// last WrongAnswer call.
				timerForWrongAnswers -= Time.deltaTime;
					
			}

			// Closing the window forgets the misses: five misses only trigger the penalty if each
			// comes less than 2 seconds after the one before. Example: misses at 0, 1.5, 3, 4.2
			// and 5.9 seconds reach five; a 2.5-second gap resets the count to 0.
			if (timerForWrongAnswers <= 0f) {
			
				timerForWrongAnswers = 0f;
				numberOfWrongAnswers = 0;
				isWrongAnswer = false;
		
			}
			// Checked every frame so the fifth miss pauses the game on the same frame it is
			// counted.
			PauseGameOnFiveWrongAnswers();
		}

		PauseGameOnBackspace();
		
	}

	/// <summary>
	/// Escape key release toggles pause: it pauses a running game, resumes a paused one, and does
	/// nothing while neither flag is set.
	/// </summary>
	void PauseGameOnBackspace() {
		if (Input.GetKeyUp(KeyCode.Escape)) {
		
			if (Variables.startGame) {
				PauseGame();
			} else if (Variables.pauseOn) {
			
				ResumeGame();

			}
			
		}
	}

	#endregion Update

	#region Timer
	//------------

	IEnumerator Playtimer() {

		// Loops until Variables.startGame goes false; the check comes before each one-second wait,
		// so a pause can still leave one tick pending (ResumeGame and BuyCoins stop coroutines for
		// that reason).
		while (Variables.startGame) {
		
			yield return new WaitForSeconds(1f);
	
			playTime++;
			// playTime is total seconds since StartGame. Example: 125 gives 2 minutes and 5
			// seconds, shown as "02:05"; minutes wrap at 60, so 3600 shows "00:00".
			seconds = playTime % 60;
			minutes = (playTime / 60) % 60;
			timeText.text = string.Format("{0:00}:{1:00}", minutes, seconds);
			
		}
		
	}

    /// <summary>
    /// Time-attack clock. Each second it lowers timeInt by one and shows the rest; when timeInt is
    /// 0 it keeps looping while startGame stays true.
    /// </summary>
    IEnumerator CountdownTimer()
    {

        while (Variables.startGame)
        {

            yield return new WaitForSeconds(1f);

            if (timeInt > 0)
            {

                // The clock sound plays on the five ticks that start with timeInt at 5 down to 1,
                // before the decrement, so the last five seconds tick audibly.
                if (timeInt <= 5 && timeInt > 0)
                {
                    SoundManager.Instance.ClockPlay();
                }
                timeInt--;
                // Example: timeInt 30 becomes 29 and shows "00:29"; at 0 the else branch takes
                // over.
                seconds = timeInt % 60;
                minutes = (timeInt / 60) % 60;
                timeText.text = string.Format("{0:00}:{1:00}", minutes, seconds);


            }
            else  
            {//Time is up
                
                // At time up timeInt is 0, so this shows minutes as left by the last tick and 0
                // seconds. The end sound is played again each second while the loop keeps running.
                timeText.text = string.Format("{0:00}:{1:00}", minutes, timeInt);

                SoundManager.Instance.ClockPlayStop();
                SoundManager.Instance.ClockEndPlay();
            }
        }
    }

	#endregion Timer

	#region Hints
	//-------------

	void HintBtnInactivity() {

		//Active with sound
		if (hints.hintInactivityTime >= 0 && hints.hintOn == false && GeneralSettings.coins >= GeneralSettings.coinsForHint) {
		
			// The 10-second countdown only runs while no hint is shown and the player can afford
			// one.
			hints.hintInactivityTime -= Time.deltaTime;
		
		} else if (hints.hintOn == false && GeneralSettings.coins >= GeneralSettings.coinsForHint) {
		
			// Once the countdown passes below 0, the button animation and sound play once and the
			// countdown starts over, so the nag repeats every 10 seconds of inactivity.
			hints.buttonHintAnimHolder.animation.Play();
			SoundManager.Instance.SoundHintInactivity();
			//Reset time
			hints.hintInactivityTime = 10f;
			
		} else if (hints.hintOn == true || GeneralSettings.coins < GeneralSettings.coinsForHint) {
		
			// A shown hint or too few coins holds the countdown at a full 10 seconds, so it
			// restarts from the top afterwards.
			hints.hintInactivityTime = 10f;
		
		}

	}

	//Disable the hints after given amout of time
	void DisableHintAfterSeconds() {
	
		// Counts down the hint's display time; hintOn is set by HintTheObject when a marker is
		// placed.
		if (hints.hintOn) {
			hints.hintDisableTime -= Time.deltaTime;
			
			if (hints.hintDisableTime <= 0) {
				
				// hintOn is true here, so toggling it sets it false.
				hints.hintOn = !hints.hintOn;
		
				//Destroyed after the seconds
				GameObject[] holders = GameObject.FindGameObjectsWithTag("Hint");
		
				for (int i = 0; i < holders.Length; i++) {
					holders[i].SetActive(false);
				}
				
				//Reset Timer
				hints.hintInactivityTime = 10f;
				hints.hintDisableTime = 5f;
				
				// Re-enables the hint button (disabled while the marker showed) only if the player
				// can still pay for another hint.
				CheckCoinsForHint();
				

			}
		
		}
	
	}
	#endregion Hints
	
	#region Animations
	//-----------------

	public IEnumerator WaitForAnimation(Animator animator) {
		// Waits at least one frame, then until layer 0 of the animator reaches the end of its
		// state (normalizedTime 1), so the game object stays visible while the menu animates in.
		do {
			yield return null;
			
		} while (animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 1);

        // Hides whichever game object Awake or a resume path activated for this level and game
        // number.
        if (GeneralSettings.currentLevel == 5)
        {
            switch (GeneralSettings.gameNumberInLevel[5])
            {

                case 1:
                    games.game1.SetActive(false);
                    break;
                case 2:
                    games.game2.SetActive(false);
                    break;
                case 3:
                    games.game3.SetActive(false);
                    break;
                case 4:
                    games.game4.SetActive(false);
                    break;
                case 5:
                    games.game5.SetActive(false);
                    break;
                case 6:
                    games.game6.SetActive(false);
                    break;
            }
        }
        else if (GeneralSettings.currentLevel == (int)Level.FourTimeAttackMode)
        {
            switch (GeneralSettings.gameNumberInLevel[(int)Level.FourTimeAttackMode])
            {
                case 1:
                    games.gameTA.SetActive(false);
                    break;

            }
        }
        
		// Stops the timers and any other coroutine of this component; this coroutine has no yield
		// left, so it still runs to the end.
		StopAllCoroutines();
		ResetCombo();
		DisableHint();
		SoundManager.Instance.BackgroundMusicStop();
		SoundManager.Instance.BackgroundMenuMusicPlay();
		SoundManager.Instance.SoundClickPlay();

	}

	#endregion Animations

	#region Pause/Resume/Exit
	//------------------------

	public void PauseGame() {

		// Clearing startGame freezes Update's hint and wrong-answer work and ends the timer loop
		// after its next tick.
		menuManager.ShowMenu(menus.pauseMenu);
		Variables.startGame = false;
		Variables.pauseOn = true;

		// The game object is only hidden once the pause menu animation has finished (see
		// WaitForAnimation).
		StartCoroutine(WaitForAnimation(menus.pauseMenu.GetComponent<Animator>()));
		BannerAndInterstital.Instance.ShowBanner();

	}
	
	public void ResumeGame() {

		BannerAndInterstital.Instance.HideBanner();
		menuManager.ShowMenu(menus.gamePlayMenu);
		StopAllCoroutines(); // also ends a timer that a pause shorter than its animation left waiting
		// Play resumes only after the pause menu and penalty menu are both inactive, not at once.
		StartCoroutine(WaitForPauseMenuToClose());
        
        // The game object comes back immediately, before the flags are set again by
        // WaitForPauseMenuToClose.
        if (GeneralSettings.currentLevel == 5)
        {
            switch (GeneralSettings.gameNumberInLevel[5])
            {

                case 1:
                    if (!games.game1.activeSelf)
                    {
                        games.game1.SetActive(true);
                    }
                    break;
                case 2:
                    if (!games.game2.activeSelf)
                    {
                        games.game2.SetActive(true);
                    }
                    break;
                case 3:
                    if (!games.game3.activeSelf)
                    {
                        games.game3.SetActive(true);
                    }
                    break;
                case 4:
                    if (!games.game4.activeSelf)
                    {
                        games.game4.SetActive(true);
                    }
                    break;
                case 5:
                    if (!games.game5.activeSelf)
                    {
                        games.game5.SetActive(true);
                    }
                    break;
                case 6:
                    if (!games.game6.activeSelf)
                    {
                        games.game6.SetActive(true);
                    }
                    break;
            }
        }
        else if (GeneralSettings.currentLevel == (int)Level.FourTimeAttackMode)
        {
            switch (GeneralSettings.gameNumberInLevel[(int)Level.FourTimeAttackMode])
            {

                case 1:
                    if (!games.gameTA.activeSelf)
                    {
                        games.gameTA.SetActive(true);
                    }
                    break;
                
            }
        }
        else
        {
        }

		SoundManager.Instance.BackgroundMenuMusicStop();
		SoundManager.Instance.BackgroundMusicPlay();
		SoundManager.Instance.SoundClickPlay();
		
        
	}
	
	/// <summary>
	/// Polls every frame until neither the pause menu nor the penalty pause menu is active, then
	/// sets the play flags and restarts the level's timer. playTime and timeInt are fields, so the
	/// clock continues from where it stopped.
	/// </summary>
	IEnumerator WaitForPauseMenuToClose() {
	
		do {
		
			yield return null;
		
		} while(menus.pauseMenu.activeSelf || menus.penaltyPauseMenu.activeSelf);

		Variables.startGame = true;
		Variables.pauseOn = false;

        if (GeneralSettings.currentLevel == 5)
        {
            StartCoroutine(Playtimer());
        }
        else if (GeneralSettings.currentLevel == (int)Level.FourTimeAttackMode)
        {
            StartCoroutine(CountdownTimer());
        }

	}

	#endregion Pause/Resume/Exit

	#region Item List
	//----------------
	
	public void ChangeObjectInList(string key, string value) {
	
		// value is compared with each slot's shown text in order; only the first matching slot is
		// refilled, and a value no slot shows changes nothing.
		if (items.item1text.text.Equals(value)) {
			SetAndRemoveText(items.item1text, items.item1AnimHolder);
			
		} else if (items.item2text.text.Equals(value)) {
			SetAndRemoveText(items.item2text, items.item2AnimHolder);
			
		} else if (items.item3text.text.Equals(value)) {
			SetAndRemoveText(items.item3text, items.item3AnimHolder);
			
		} else if (items.item4text.text.Equals(value)) {
			SetAndRemoveText(items.item4text, items.item4AnimHolder);
			
		}
		
	}

	/// <summary>
	/// Refills one list slot. With entries left, the slot shows the next entry's value and plays
	/// ItemsAnimation; with none left it is blanked and plays ItemsDisapearAnimation.
	/// </summary>
	void SetAndRemoveText(Text itemText, GameObject itemAnimationHolder) {
	
		if (hiddenObjectsDictionary.Count > 0) {

			itemText.text = hiddenObjectsDictionary.First().Value;
			itemAnimationHolder.animation.Play("ItemsAnimation");

		} else {

			itemText.text = string.Empty;
			itemAnimationHolder.animation.Play("ItemsDisapearAnimation");
				
		}
		
		// Must run after the text is set: EnableCollider reads the same first entry, enables that
		// object's collider and removes the entry, so the shown text and the newly clickable
		// object match.
		EnableCollider();
	
	}
	
	/// <summary>
	/// Makes the object for the dictionary's first entry clickable by enabling the 2D collider on
	/// the scene object whose name the key maps to, then removes that entry so the next call moves
	/// on. A key with no case still gets removed with no collider enabled.
	/// </summary>
	public void EnableCollider() {
	
		// Irregular object's colliderd is activated here
		if (hiddenObjectsDictionary.Count > 0) {
		
			// GameObject.Find only searches active objects by name, so each "Object_N" must be
			// active in the scene when its entry comes up.
			switch (hiddenObjectsDictionary.First().Key) {
			
			case "White Roses":
				GameObject.Find("Object_1").collider2D.enabled = true;
				break;
			case "Mask":
				GameObject.Find("Object_2").collider2D.enabled = true;
				break;
			case "Comb":
				GameObject.Find("Object_3").collider2D.enabled = true;
				break;
			case "Anchor":
				GameObject.Find("Object_4").collider2D.enabled = true;
				break;
			case "Clock":
				GameObject.Find("Object_5").collider2D.enabled = true;
				break;
			case "Key":
				GameObject.Find("Object_6").collider2D.enabled = true;
				break;
			case "Shovel":
				GameObject.Find("Object_7").collider2D.enabled = true;
				break;
			case "Faucet":
				GameObject.Find("Object_8").collider2D.enabled = true;
				break;
			case "Wreath":
				GameObject.Find("Object_9").collider2D.enabled = true;
				break;
			case "Nest":
				GameObject.Find("Object_10").collider2D.enabled = true;
				break;
			case "Bell":
				GameObject.Find("Object_11").collider2D.enabled = true;
				break;
			case "Target":
				GameObject.Find("Object_12").collider2D.enabled = true;
				break;
			case "Lobster":
				GameObject.Find("Object_13").collider2D.enabled = true;
				break;
			case "Hand Grenade":
				GameObject.Find("Object_14").collider2D.enabled = true;
				break;
			case "Cigar":
				GameObject.Find("Object_15").collider2D.enabled = true;
				break;
			case "Coins":
				GameObject.Find("Object_16").collider2D.enabled = true;
				break;
			case "Spyglass":
				GameObject.Find("Object_17").collider2D.enabled = true;
				break;
			case "Heart":
				GameObject.Find("Object_18").collider2D.enabled = true;
				break;
			case "Record":
				GameObject.Find("Object_19").collider2D.enabled = true;
				break;
			case "Angels":
				GameObject.Find("Object_20").collider2D.enabled = true;
				break;
			case "Cocktail":
				GameObject.Find("Object_21").collider2D.enabled = true;
				break;
			case "Drum":
				GameObject.Find("Object_22").collider2D.enabled = true;
				break;
			case "Firelock":
				GameObject.Find("Object_23").collider2D.enabled = true;
				break;
			case "Rope":
				GameObject.Find("Object_24").collider2D.enabled = true;
				break;
			case "Car":
				GameObject.Find("Object_25").collider2D.enabled = true;
				break;
			case "Billiard Ball":
				GameObject.Find("Object_26").collider2D.enabled = true;
				break;
			case "Book":
				GameObject.Find("Object_27").collider2D.enabled = true;
				break;
			case "Saber":
				GameObject.Find("Object_28").collider2D.enabled = true;
				break;
			case "Bread":
				GameObject.Find("Object_29").collider2D.enabled = true;
				break;
			case "Backpack":
				GameObject.Find("Object_30").collider2D.enabled = true;
				break;
			case "Butterfly":
				GameObject.Find("Object_31").collider2D.enabled = true;
				break;
			case "Chinese Doll":
				GameObject.Find("Object_32").collider2D.enabled = true;
				break;
			case "French Horn":
				GameObject.Find("Object_33").collider2D.enabled = true;
				break;
			case "Buddha":
				GameObject.Find("Object_34").collider2D.enabled = true;
				break;
			case "Lizard":
				GameObject.Find("Object_35").collider2D.enabled = true;
				break;
			case "Letter K":
				GameObject.Find("Object_36").collider2D.enabled = true;
				break;
			case "Hammer":
				GameObject.Find("Object_37").collider2D.enabled = true;
				break;
			case "Sandwich":
				GameObject.Find("Object_38").collider2D.enabled = true;
				break;
			case "Baseball Glove":
				GameObject.Find("Object_39").collider2D.enabled = true;
				break;
			case "Rabbit":
				GameObject.Find("Object_40").collider2D.enabled = true;
				break;
			case "Umbrella":
				GameObject.Find("Object_41").collider2D.enabled = true;
				break;
			case "Pipe":
				GameObject.Find("Object_42").collider2D.enabled = true;
				break;
			}
			// Removing the first key consumes the entry; each call with entries left shrinks the
			// dictionary by one.
			hiddenObjectsDictionary.Remove(hiddenObjectsDictionary.First().Key);
		}

	} //void EnableCollider()


	#endregion Item List
	
	#region Combos
	//----------------

	public void AddScore(int pointsPerObject) {

		//adds to score depending on combo rages
		if (combos.combo2x) {
		
			// The first set tier flag in the order 2x to 6x picks the multiplier. Example: 10
			// points with combo3x adds 30; with no tier set it adds 10.
			pointsSum = pointsSum + (2 * pointsPerObject);
			
		} else if (combos.combo3x) {
		
			pointsSum = pointsSum + (3 * pointsPerObject);
		
		} else if (combos.combo4x) {
		
			pointsSum = pointsSum + (4 * pointsPerObject);
		
		} else if (combos.combo5x) {
		
			pointsSum = pointsSum + (5 * pointsPerObject);
		
		} else if (combos.combo6x) {
		
			pointsSum = pointsSum + (6 * pointsPerObject);
		
		} else {
		
			pointsSum = pointsSum + (1 * pointsPerObject);
				
		}
		// Copied to GeneralSettings so the total is readable outside this scene component.
		GeneralSettings.pointsSum = pointsSum;

	}
	
	/// <summary>
	/// Advances the combo one tier per find. An empty bar starts 2x; a bar that has drained partly
	/// moves 2x to 3x and on up to 6x, where it stays, and each step refills the bar.
	/// </summary>
	public void FillCombo() {
	
		if (numberOfHiddenObjects > 0) {
		// A bar at exactly 1 matches no branch, so a second find before any draining keeps the
		// current tier.
		if (combos.comboFull.fillAmount == 0) {
		
			combos.comboFull.fillAmount = 1f;
			combos.combo2x = true;
			
		} else if (combos.comboFull.fillAmount < 1f && combos.combo2x == true) {

			combos.comboFull.fillAmount = 1f;
			combos.combo2x = false;
			combos.combo3x = true;
			
		} else if (combos.comboFull.fillAmount < 1f && combos.combo3x == true) {
		
			combos.comboFull.fillAmount = 1f;
			combos.combo2x = combos.combo3x = false;
			combos.combo4x = true;
	
		} else if (combos.comboFull.fillAmount < 1f && combos.combo4x == true) {
		
			combos.comboFull.fillAmount = 1f;
			combos.combo2x = combos.combo3x = combos.combo4x = false;
			combos.combo5x = true;
	
		} else if (combos.comboFull.fillAmount < 1f && combos.combo5x == true) {
		
			combos.comboFull.fillAmount = 1f;
			combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
			combos.combo6x = true;
	
		} else if (combos.comboFull.fillAmount < 1f && combos.combo6x == true) {
		
			combos.comboFull.fillAmount = 1f;
			combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
			combos.combo6x = true;
	
				
		}
		}
		
		// The correct sound and the hint inactivity reset happen on every call, even when
		// numberOfHiddenObjects is 0.
		SoundManager.Instance.SoundCorrectPlay();
		hints.hintInactivityTime = 10f;
	}
	
	/// <summary>
	/// Drains the combo bar by a third per second whenever a tier is active, so a full bar lasts 3
	/// seconds (1 / 0.33333334). At empty all tiers clear and AddScore falls back to 1x. Each
	/// branch also clears the lower tier flags, so only one tier stays set.
	/// </summary>
	public void ComboByTime() {

		if (combos.combo2x) {
		
			combos.comboFull.fillAmount -= 0.33333334f * Time.deltaTime;
			
			if (combos.comboFull.fillAmount <= 0) {
			
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
			
			}
				
		}else if (combos.combo3x) {

			combos.combo2x = false;
			combos.comboFull.fillAmount -= 0.33333334f * Time.deltaTime;
			
			if (combos.comboFull.fillAmount <= 0) {
			
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
			
			}
			
		}else if (combos.combo4x) {

			combos.combo2x = combos.combo3x = false;
			combos.comboFull.fillAmount -= 0.33333334f * Time.deltaTime;
			
			if (combos.comboFull.fillAmount <= 0) {
			
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
			
			}
			
		}else if (combos.combo5x) {

			combos.combo2x = combos.combo3x = combos.combo4x = false;
			combos.comboFull.fillAmount -= 0.33333334f * Time.deltaTime;
			
			if (combos.comboFull.fillAmount <= 0) {
			
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
			
			}
			
		}else if (combos.combo6x) {

			combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
			combos.comboFull.fillAmount -= 0.33333334f * Time.deltaTime;
			
			if (combos.comboFull.fillAmount <= 0) {
			
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
			
			}
			
		} else {
			combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
		}
	}
	#endregion Combos

	#region Wrong answers
	//-------------------
	
	public void WrongAnswer() {

		// Opens or extends the wrong-answer window that Update drains.
		isWrongAnswer = true;
		
		//This timer is refreshed  every time when a new mistake is done 
		timerForWrongAnswers = 2f;

		if (timerForWrongAnswers >= 0) {
			
			// timerForWrongAnswers was just set to 2, so the count rises on every call.
			numberOfWrongAnswers++;
			
		}

		//Gets the current mouse position for wrong mesh placement -----
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		// The ray's origin is the cursor's world position on the camera's near plane; only its x
		// and y are used.
		Vector3 mousePosition = ray.origin;

		GameObject wrongAnswer = WrongAnswerObjectPooler.instance.GetPooledObject();

		// With no free pooled object no mark shows; the sound, the combo reset and the hint reset
		// still follow.
		if (wrongAnswer != null) {
			// Placed at z 20 with this controller's rotation, the same depth used for hint
			// markers.
			wrongAnswer.transform.position = new Vector3(mousePosition.x, mousePosition.y, 20f);
			wrongAnswer.transform.rotation = transform.rotation;
			wrongAnswer.SetActive(true);
		}

		//play error sound
		SoundManager.Instance.SoundWrongPlay();

		// A miss costs the combo and removes any shown hint.
		ResetCombo();
		DisableHint();

	}
	
	/// <summary>
	/// Clears the miss count, closes the window and hides every active "WrongAnswer" mark; when no
	/// misses are counted, nothing is touched.
	/// </summary>
	public void ResetWrongAnswers() {
	
		if (numberOfWrongAnswers > 0) {		
		
			numberOfWrongAnswers = 0;
																	//This timer is refreshed  every time when a new mistake is done 
			timerForWrongAnswers = 0f;

			isWrongAnswer = false;

			GameObject[] wrongArray = GameObject.FindGameObjectsWithTag("WrongAnswer");
		
			if (wrongArray != null) {
			
				for (int i = 0; i < wrongArray.Length; i++) {
					wrongArray[i].SetActive(false);
				}
			
			} else {
			
				Debug.LogWarning("wrongArray is null: " + wrongArray);
			
			}
			
		}

	}
	
	/// <summary>
	/// Fifth miss in a row within the window: the counters reset first so the check does not fire
	/// again, then the game pauses and the penalty menu replaces the pause menu.
	/// </summary>
	public void PauseGameOnFiveWrongAnswers() {
	
		if (numberOfWrongAnswers >= 5) {
		
			numberOfWrongAnswers = 0;
			timerForWrongAnswers = 0f;
			isWrongAnswer = false;
			
			// PauseGame still starts WaitForAnimation on the pause menu's animator and shows the
			// banner, so the game object is hidden even though the pause menu is closed next.
			PauseGame();
		
			if (menus.pauseMenu.activeSelf) {
				menus.pauseMenu.SetActive(false);
			}

			menuManager.ShowMenu(menus.penaltyPauseMenu);

			// SendMessage calls the penalty menu script's Start again, so it begins fresh each
			// time the penalty is shown.
			scripts.penaltyPauseMenuScript.SendMessage("Start");
		
		}

	}

	#endregion Wrong answers
	
	#region Hint Combo Reset
	//---------------------
	public void ResetCombo() {

		// Clears all tiers and empties the bar, so the next FillCombo starts again at 2x.
		combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
		combos.comboFull.fillAmount = 0f;

	}

	/// <summary>
	/// Hint button handler. With no hint showing and enough coins it places a marker and charges
	/// for it; with too few coins it opens the coin-video menu instead. The combo is lost on every
	/// press, even when a hint is already showing.
	/// </summary>
	public void Hint() {

		if (hints.hintOn == false) {
		
			if (GeneralSettings.coins >= GeneralSettings.coinsForHint) {
		
				CheckCoinsForHint();
				
				HintTheObject();
			
				// Coins are spent and saved only for a hint that shows.
				if (hints.hintOn) {
					// Example: 50 coins with a hint cost of 20 leaves 30, saved to PlayerPrefs at
					// once.
					GeneralSettings.coins -= GeneralSettings.coinsForHint;
					PlayerPrefs.SetInt("coins", GeneralSettings.coins);
					PlayerPrefs.Save();
				}
			
			} else {
			
				Debug.LogWarning("coins<: ");
				BuyCoins();
			
			}
		
		}

		ResetCombo();
		SoundManager.Instance.SoundClickPlay();
	}

	//---------------------
	#endregion Hint Combo Reset

	#region Hint The Object
	//------------
	void HintTheObject() {

		// Parent object containing all hidden objects with colliders
		GameObject hiddenObject = GameObject.Find("HiddenObjects");

		//Hierarchy object count
		int hiddenObjectsHierarchyCount = hiddenObject.transform.childCount;

		// Walks children in hierarchy order and hints the first one whose collider is enabled,
		// which is an object currently in the list (colliders are enabled by EnableCollider).
		for (int i = 0 ; i < hiddenObjectsHierarchyCount; i++) {

			if (hiddenObject.transform.GetChild(i).collider2D.enabled) {

				GameObject hintObject = HintObjectPooler.instance.GetPooledObject();
				

				// With no free pooled marker, no hint is shown and hintOn stays false, so no coins
				// are spent.
				if (hintObject == null) {
					return;
				}

				hints.hintOn = true;
				// The marker takes the object's x and y, a fixed z of 20 and the object's
				// rotation.
				hintObject.transform.position = new Vector3(hiddenObject.transform.GetChild(i).transform.position.x
															, hiddenObject.transform.GetChild(i).transform.position.y
															, 20f);
				hintObject.transform.rotation = hiddenObject.transform.GetChild(i).transform.rotation;
				hintObject.SetActive(true);
				
				if (hintObject.activeInHierarchy) {
					// The button stays disabled while the marker shows, so a second hint cannot be
					// bought until DisableHintAfterSeconds or DisableHint ends it.
					DisableBtnHint();
					
				}
				break;
			}//if
		}//for
	}

	/// <summary>
	/// Ends any hint at once: clears hintOn, resets both hint timers, hides every active "Hint"
	/// marker and re-enables the button whatever the coin count.
	/// </summary>
	public void DisableHint() {
	
		hints.hintOn = false;
		// The same 5-second disable time as set in Awake and after a hint expires.
		hints.hintDisableTime = 5f;
		hints.hintInactivityTime = 10f;

		GameObject[] holders = GameObject.FindGameObjectsWithTag("Hint");
		
		for (int i = 0; i < holders.Length; i++) {
			
			holders[i].SetActive(false);
			
		}
		
		//Reset Timer
		hints.hintInactivityTime = 10f;
		
		EnableBtnHint();

		}
	/// <summary>
	/// Only ever enables the button; when coins are short it leaves the button as it is.
	/// </summary>
	void CheckCoinsForHint() {
	
		if (GeneralSettings.coins >= GeneralSettings.coinsForHint) {
			EnableBtnHint();
		} else {
		
		}
	
	}
	void EnableBtnHint() { 
	
		hints.btnHint.interactable = true;

	}
	void DisableBtnHint() {
	
		hints.btnHint.interactable = false;

	}

	#endregion Hint The Object

	#region Buy Coins
	//--------------

	void BuyCoins() {
	
		// Pauses play for the coin-video offer: shows its menu, clears the play flag, hides the
		// game object, and resets combo, hints and music.
		try {

			menuManager.ShowMenu(menus.videoForCoinsMenu);
			Variables.startGame = false;
			Variables.pauseOn = true;
			StopAllCoroutines(); // ends the running timer now; the answer starts a new one
						
			//CurrentlyPlaying Object
			if (GeneralSettings.currentLevel == 5) {
				switch (GeneralSettings.gameNumberInLevel[5]) {

				case 1:
					if (games.game1.activeSelf) {
						games.game1.SetActive(false);
					}
					break;
				case 2:
					if (games.game2.activeSelf) {
						games.game2.SetActive(false);
					}
					break;
				case 3:
					if (games.game3.activeSelf) {
						games.game3.SetActive(false);
					}
					break;
				case 4:
					if (games.game4.activeSelf) {
						games.game4.SetActive(false);
					}
					break;
				case 5:
					if (games.game5.activeSelf) {
						games.game5.SetActive(false);
					}
					break;
				case 6:
					if (games.game6.activeSelf) {
						games.game6.SetActive(false);
					}
					break;
				}
			} else if (GeneralSettings.currentLevel == (int)Level.FourTimeAttackMode) {
				switch (GeneralSettings.gameNumberInLevel[(int)Level.FourTimeAttackMode]) {

				case 1:
					if (games.gameTA.activeSelf) {
						games.gameTA.SetActive(false);
					}
					break;
				
				}
			} else {
			}
		
			ResetCombo();
			DisableHint();
			
			SoundManager.Instance.BackgroundMusicStop();
			SoundManager.Instance.BackgroundMenuMusicPlay();
			SoundManager.Instance.SoundClickPlay();
			
		} catch (UnityException ex) {
				// Only UnityException is caught and logged; the menu may already be shown and the
				// flags changed when it is thrown.
				Debug.LogError("ex.Message: " + ex.Message);
		}


	}

    /// <summary>
    /// Accept handler of the coin-video menu: asks for the ad video, then resumes at once by
    /// setting the flags, showing the game object again and restarting the level's timer, which
    /// continues from the kept playTime or timeInt.
    /// </summary>
    public void VideoForCoinsYes()
    {
        BannerAndInterstital.Instance.WatcUnityAdsVideoForCoins();

        // Unlike ResumeGame, play restarts here immediately, with no wait for the menu to close.
        Variables.startGame = true;
        Variables.pauseOn = false;

        if (GeneralSettings.currentLevel == 5)
        {
            switch (GeneralSettings.gameNumberInLevel[5])
            {

                case 1:
                    if (!games.game1.activeSelf)
                    {
                        games.game1.SetActive(true);
                    }
                    break;
                case 2:
                    if (!games.game2.activeSelf)
                    {
                        games.game2.SetActive(true);
                    }
                    break;
                case 3:
                    if (!games.game3.activeSelf)
                    {
                        games.game3.SetActive(true);
                    }
                    break;
                case 4:
                    if (!games.game4.activeSelf)
                    {
                        games.game4.SetActive(true);
                    }
                    break;
                case 5:
                    if (!games.game5.activeSelf)
                    {
                        games.game5.SetActive(true);
                    }
                    break;
                case 6:
                    if (!games.game6.activeSelf)
                    {
                        games.game6.SetActive(true);
                    }
                    break;
            }
            StartCoroutine(Playtimer());
        }
        else if (GeneralSettings.currentLevel == (int)Level.FourTimeAttackMode)
        {
            switch (GeneralSettings.gameNumberInLevel[(int)Level.FourTimeAttackMode])
            {
                case 1:
                    if (!games.gameTA.activeSelf)
                    {
                        games.gameTA.SetActive(true);
                    }
                    break;

            }
            StartCoroutine(CountdownTimer());
        }
        
        SoundManager.Instance.BackgroundMenuMusicStop();
        SoundManager.Instance.BackgroundMusicPlay();
        SoundManager.Instance.SoundClickPlay();
        SoundManager.Instance.SoundClickPlay();

        menuManager.ShowMenu(menus.gamePlayMenu);
    }

    /// <summary>
    /// Decline handler: the same resume as VideoForCoinsYes without the ad request.
    /// </summary>
    public void VideoForCoinsNo()
    {
        Variables.startGame = true;
        Variables.pauseOn = false;
        if (GeneralSettings.currentLevel == 5)
        {
            switch (GeneralSettings.gameNumberInLevel[5])
            {

                case 1:
                    if (!games.game1.activeSelf)
                    {
                        games.game1.SetActive(true);
                    }
                    break;
                case 2:
                    if (!games.game2.activeSelf)
                    {
                        games.game2.SetActive(true);
                    }
                    break;
                case 3:
                    if (!games.game3.activeSelf)
                    {
                        games.game3.SetActive(true);
                    }
                    break;
                case 4:
                    if (!games.game4.activeSelf)
                    {
                        games.game4.SetActive(true);
                    }
                    break;
                case 5:
                    if (!games.game5.activeSelf)
                    {
                        games.game5.SetActive(true);
                    }
                    break;
                case 6:
                    if (!games.game6.activeSelf)
                    {
                        games.game6.SetActive(true);
                    }
                    break;
            }
            StartCoroutine(Playtimer());
        }
        else if (GeneralSettings.currentLevel == (int)Level.FourTimeAttackMode)
        {
            switch (GeneralSettings.gameNumberInLevel[(int)Level.FourTimeAttackMode])
            {
                case 1:
                    if (!games.gameTA.activeSelf)
                    {
                        games.gameTA.SetActive(true);
                    }
                    break;

            }
            StartCoroutine(CountdownTimer());
        }
        
        SoundManager.Instance.BackgroundMenuMusicStop();
        SoundManager.Instance.BackgroundMusicPlay();
        SoundManager.Instance.SoundClickPlay();
        SoundManager.Instance.SoundClickPlay();

        menuManager.ShowMenu(menus.gamePlayMenu);
    }

	#endregion Buy Coins

    #region Raycast
    //String Raycast
    public string RaycastFunct2D(Vector3 v){

    	// The Vector3 returned by ScreenToWorldPoint is converted to Vector2, dropping z.
    	Vector2 mousePosition2D = Camera.main.ScreenToWorldPoint(v);
    	// A zero-length ray only hits 2D colliders that overlap the point, and disabled colliders
    	// are not hit, so only objects enabled by EnableCollider can be returned.
    	RaycastHit2D hit = Physics2D.Raycast(mousePosition2D, Vector2.zero);
			
    	if (hit.collider != null) {
     		// Returns the hit object's name, or an empty string when nothing is under the point.
     		return hit.transform.name;
    	}
		return string.Empty;
	}

    #endregion Raycast

}//class
