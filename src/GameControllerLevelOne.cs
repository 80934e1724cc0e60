/*
 * Drives one hidden-object round. Awake resets scores and menus, turns on the board chosen by
 * GeneralSettings.gameNumberInLevel[0], and schedules StartGame, which starts the play timer.
 * While Variables.startGame is set, Update refreshes the clock, the hint timers and the
 * wrong-answer window. Play stops through Escape, PauseGame, BuyCoins or five quick wrong answers,
 * and ResumeGame or the two video-for-coins answers restart it. ChangeObjectInList,
 * SetAndRemoveText and EnableCollider move the next pending entry into a freed list slot and
 * enable its scene collider, while the combo flags on the shared combos object set the multiplier
 * used by AddScore.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class GameControllerLevelOne : MonoBehaviour
{
	// Scripts
	public ScriptsL7 scripts;

	// Categories
	public ItemsL7 items;
	public CombosL7 combos;
	public Games games;
	public MenusL7 menus;
	public HintL7 hints;
	public BingoL7 bingos;

	// Scripts Managers
	public MenuManager menuManager;
	
	// Game Play time
	private int playTime = 0;
	/// <summary>
	/// Both are derived from playTime by Playtimer: seconds is playTime mod 60 and minutes wraps
	/// every hour, so playTime 3725 shows as 02:05 on the clock.
	/// </summary>
	private int minutes = 0;
	private int seconds = 0;
	public Text timeText;
	
	private GameObject item1, item2, item3, item4;
	
	private Text item1text, item2text, item3text, item4text;
	
	/// <summary>
	/// Running score; AddScore copies it into GeneralSettings.pointsSum after every change, and
	/// Awake zeroes both.
	/// </summary>
	[HideInInspector] public int pointsSum;
	/// <summary>
	/// FillCombo only steps the combo while this is above zero; Awake sets it to 0.
	/// </summary>
	[HideInInspector] public int numberOfHiddenObjects;
	/// <summary>
	/// Pending list entries: each key names an item and selects its scene object in EnableCollider,
	/// and each value is the text a list slot shows. Entries are taken from the front as slots free
	/// up.
	/// </summary>
	[HideInInspector] public Dictionary<string, string> hiddenObjectsDictionary;
	// Timer variables
	[HideInInspector] public float startGameTime;
	
	// Timer for wrongAnswers
	[HideInInspector] public float timerForWrongAnswers = 0f;
	// Bool for isWrongAnswer
	private bool isWrongAnswer = false;
	/// <summary>
	/// Misses counted while the two-second window from WrongAnswer stays open; Update zeroes it
	/// once the window runs out, and reaching 5 triggers the penalty pause. Five misses each less
	/// than two seconds apart trigger it, while a gap of two seconds starts the count over.
	/// </summary>
	[HideInInspector] public int numberOfWrongAnswers = 0;
	
	/// <summary>
	/// currentUsedFont records which font the Text components were last switched to, so
	/// ChangeFontForRussian rescans only when the saved language and this font disagree.
	/// </summary>
	public Font normalFont, russianFont, currentUsedFont;
	
	private void Awake() 
	{
		// Save flushes the stored level at once instead of leaving it to be written later.
		PlayerPrefs.SetInt("level",GeneralSettings.currentLevel);
		PlayerPrefs.Save();
		
		print("game in level "+GeneralSettings.currentLevel+": "+GeneralSettings.gameNumberInLevel[GeneralSettings.currentLevel]);

		startGameTime = 1.25f;
		
		// The round starts at zero points and zero hidden objects, which also keeps FillCombo from
		// stepping the combo until that count is raised.
		numberOfHiddenObjects = pointsSum = GeneralSettings.pointsSum = 0;

		// List slots begin empty; SetAndRemoveText fills them from hiddenObjectsDictionary.
		items.item1text.text = items.item2text.text = items.item3text.text = items.item4text.text = string.Empty;
		
		numberOfWrongAnswers = 0;
		
		// Delacare the HashIds for bingoState
		bingos.bingoStateHash = Animator.StringToHash("Base Layer.Bingo2Animation");
		
		//HintVariables
		hints.hintDisableTime = 1.5f; 
		// Seconds of idle time before the hint button animates; HintBtnInactivity counts it down
		// and resets it to 10.
		hints.hintInactivityTime = 10f;
		// State hashes let the animators be played by id; lostCoinsState is played when a hint is
		// paid for.
		hints.lostCoinsState = Animator.StringToHash("Base Layer.LoseCoins");
		hints.buyCoinsState = Animator.StringToHash("Base Layer.BuyHints");
		
		// Fill the MenuManager with the game object holder
		menuManager.disabledObjects = new GameObject[5];
		// The same five menus are registered and then disabled, so none is visible until StartGame
		// shows the gameplay menu.
		menuManager.disabledObjects[0] = menus.pauseMenu;
		menuManager.disabledObjects[1] = menus.highScoreMenu;
		menuManager.disabledObjects[2] = menus.penaltyPauseMenu;
		menuManager.disabledObjects[3] = menus.gamePlayMenu;
		menuManager.disabledObjects[4] = menus.videoForCoinsMenu;
		
		// Disable the menu
		menuManager.DisableObject(menus.pauseMenu);
		menuManager.DisableObject(menus.highScoreMenu);
		menuManager.DisableObject(menus.penaltyPauseMenu);
		menuManager.DisableObject(menus.gamePlayMenu);
		menuManager.DisableObject(menus.videoForCoinsMenu);
		
		// Turns on the board numbered by the first gameNumberInLevel entry; values outside 1 to 6
		// activate none. The same switch is repeated wherever the board is hidden or shown again.
		switch (GeneralSettings.gameNumberInLevel[0])
		{
			case 1: games.game1.SetActive(true); break;
			case 2: games.game2.SetActive(true); break;
			case 3: games.game3.SetActive(true); break;
			case 4: games.game4.SetActive(true); break;
			case 5: games.game5.SetActive(true); break;
			case 6: games.game6.SetActive(true); break;
		}
		
		// StartGame runs after startGameTime, 1.25 seconds; Awake itself does not set
		// Variables.startGame.
		Invoke("StartGame", startGameTime);
		
		// Only enables the hint button when coins cover coinsForHint; it is never disabled here.
		CheckCoinsForHint();
		
		SoundManager.Instance.BackgroundMenuMusicStop();
		SoundManager.Instance.BackgroundMusicPlay();
		
		ChangeFontForRussian();
	}
	
	public void ChangeFontForRussian()
	{
		Debug.Log("inchangeruss! ");
		
		// Switches only when the saved language and the applied font disagree, so repeated calls
		// skip the scan. Only texts using the font being replaced change; any other font is left
		// alone.
		if((PlayerPrefs.GetString("choosenLanguage") == "_rus") && (currentUsedFont != russianFont))
		{	
			currentUsedFont = russianFont;
			
			// FindObjectsOfTypeAll also returns Text components on inactive objects, so menus
			// hidden in Awake get the new font too.
			Text[] texts = (Text[])Resources.FindObjectsOfTypeAll(typeof(Text));
			
			foreach(Text text in texts)
			{
				if(text.font == normalFont)
				{
					text.font = russianFont;
				}
			}
		}
		
		// Reverse case: any language other than _rus while the Russian font is applied restores
		// normalFont on the same texts.
		if( (PlayerPrefs.GetString("choosenLanguage") != "_rus") && (currentUsedFont == russianFont))
		{	
			currentUsedFont = normalFont;
			
			Text[] texts = (Text[])Resources.FindObjectsOfTypeAll(typeof(Text));
			
			foreach(Text text in texts)
			{
				if(text.font == russianFont)
				{
					text.font = normalFont;
				}
			}
		}
			
	}
	
	private void StartGame()
	{	
		menuManager.ShowMenu(menus.gamePlayMenu);
		// From here on, Update runs the clock, hint and wrong-answer logic.
		Variables.startGame = true; 
		
		// blank combos 
		combos.comboFull.fillAmount = 0f;
		// Combo flags and fill start cleared, the same state ResetCombo leaves.
		combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
		
		// set play time to zero
		playTime = 0; seconds	= 0; minutes	 = 0;
		
		// Playtimer keeps running only while Variables.startGame stays true.
		StartCoroutine(Playtimer());
	}
	
	private void Update() 
	{
		// Everything inside stops while paused or waiting on a menu; the Escape check below runs
		// in every state so it can also resume.
		if(Variables.startGame)
		{
			TimeStart();
			HintBtnInactivity();
			DisableHintAfterSeconds();
			
			// The window shrinks only after a miss. Because the timer rests at 0, the count is
			// cleared every frame unless a miss happened within the last two seconds.
			if (isWrongAnswer) 
				timerForWrongAnswers -= Time.deltaTime;
			
			if(timerForWrongAnswers <= 0) 
			{
				timerForWrongAnswers = 0f;
				numberOfWrongAnswers = 0;
				isWrongAnswer = false;
			}
			
			// Checked after the window test, so a fifth miss inside the window pauses in the same
			// frame.
			PauseGameOnFiveWrongAnswers();
		}
		
		PauseGameOnBackspace();
	}
	
	private void PauseGameOnBackspace()
	{
		// Escape pauses a running game and resumes a paused one; when neither flag is set, the key
		// does nothing.
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(Variables.startGame)
				PauseGame();
			
			else if(Variables.pauseOn)
				ResumeGame();
		}
	}

	private void TimeStart()
	{
		// Shows the values Playtimer last wrote, two digits each, such as 02:05.
		timeText.text = string.Format("{0:00}:{1:00}", minutes, seconds);
	}
	
	private void HintBtnInactivity()
	{
		// Counts idle time down only while no hint shows and a hint is affordable. Once it drops
		// below zero, the button animation and sound play and the countdown restarts at 10, so
		// they repeat every 10 idle seconds. A showing hint or too few coins holds it at 10.
		if (hints.hintInactivityTime >= 0 && !hints.hintOn && GeneralSettings.coins >= GeneralSettings.coinsForHint)
			hints.hintInactivityTime -= Time.deltaTime;

		else if (!hints.hintOn && GeneralSettings.coins >= GeneralSettings.coinsForHint)
		{
			hints.buttonHintAnimHolder.animation.Play ();
			SoundManager.Instance.SoundHintInactivity();
			hints.hintInactivityTime = 10f;
		}
		
		else if (hints.hintOn || GeneralSettings.coins < GeneralSettings.coinsForHint)
			hints.hintInactivityTime = 10f;
	}
	
	private void DisableHintAfterSeconds()
	{
		if (hints.hintOn) 
		{
			// A shown hint stays visible for hintDisableTime, 1.5 seconds, before it is hidden.
			hints.hintDisableTime -= Time.deltaTime;
			
			// Disable the hints
			if (hints.hintDisableTime <= 0) 
			{ 
				hints.hintOn = !hints.hintOn; //false
				
				// FindGameObjectsWithTag returns only active objects, which here are the hint
				// markers currently on screen.
				GameObject[] hintsArray = GameObject.FindGameObjectsWithTag("Hint");
				
				for (int i = 0; i < hintsArray.Length; i++)
				{
					hintsArray[i].SetActive(false); // Disable the hint here
				}

				hints.hintInactivityTime = 10; // Set the inactivity time
				
				hints.hintDisableTime = 1.5f; // set disable time of hints
				
				// Turns the button back on after HintTheObject turned it off, but only if coins
				// still cover another hint.
				CheckCoinsForHint();
			}
		}
	}
	
	// Wait for the animation
	public IEnumerator WaitForAnimation (Animator animator)
	{
		AnimatorStateInfo animationState;
		
		// Wait until the animator current playing animation has finished 1 loop
		do 
		{
			// Yields before the first read so the animator has advanced at least one frame;
			// normalizedTime reaching 1 means one full pass of the current state.
			yield return null;
			
			animationState = animator.GetCurrentAnimatorStateInfo(0);
		} while(animationState.normalizedTime < 1);
		
		// The board is hidden behind the menu only after the pause animation completes.
		switch (GeneralSettings.gameNumberInLevel[0])
		{
			case 1: games.game1.SetActive(false); break;
			case 2: games.game2.SetActive(false); break;
			case 3: games.game3.SetActive(false); break;
			case 4: games.game4.SetActive(false); break;
			case 5: games.game5.SetActive(false); break;
			case 6: games.game6.SetActive(false); break;
		}
		
		// Stops every coroutine on this component, Playtimer included, so the clock stays frozen
		// until a resume starts a new timer.
		StopAllCoroutines();
		
		ResetCombo();
		
		DisableHint();
		
		SoundManager.Instance.BackgroundMusicStop();
		SoundManager.Instance.BackgroundMenuMusicPlay();
		SoundManager.Instance.SoundClickPlay();
	}
	
	public void PauseGame() 
	{
		menuManager.ShowMenu(menus.pauseMenu);
		// Clearing startGame halts Update's game logic and lets Playtimer's loop end; pauseOn lets
		// Escape and WaitForPauseMenuToClose resume.
		Variables.startGame = false;
		Variables.pauseOn = true;
		
		Animator pauseMenuAnimator = menus.pauseMenu.GetComponent<Animator>();
		// The board, combo and hint are torn down only after the pause menu's animation has played
		// through.
		StartCoroutine(WaitForAnimation(pauseMenuAnimator));
		
		BannerAndInterstital.Instance.ShowBanner();
	}
	
	public void ResumeGame() 
	{
		BannerAndInterstital.Instance.HideBanner();
		
		menuManager.ShowMenu(menus.gamePlayMenu);
		StopAllCoroutines(); // also ends a timer that a pause shorter than its animation left waiting
		// Start the play timer
		StartCoroutine(WaitForPauseMenuToClose());
		
		// The board comes back here only when currentLevel is 0; activeSelf is checked so an
		// already visible board is left as it is.
		if(GeneralSettings.currentLevel == 0)
		{
			// Activate the particular game
			switch (GeneralSettings.gameNumberInLevel[0])
			{
				case 1: if(!games.game1.activeSelf) games.game1.SetActive(true); break;
				case 2: if(!games.game2.activeSelf) games.game2.SetActive(true); break;
				case 3: if(!games.game3.activeSelf) games.game3.SetActive(true); break;
				case 4: if(!games.game4.activeSelf) games.game4.SetActive(true); break;
				case 5: if(!games.game5.activeSelf) games.game5.SetActive(true); break;
				case 6: if(!games.game6.activeSelf) games.game6.SetActive(true); break;
			}
		}
		
		SoundManager.Instance.BackgroundMenuMusicStop();
		SoundManager.Instance.BackgroundMusicPlay();
		SoundManager.Instance.SoundClickPlay();
	}
	
	// This function will wait until the pause menu has fully closed.
	private IEnumerator WaitForPauseMenuToClose()
	{
		// Waits at least one frame and then until both pause menus are inactive, so a penalty
		// pause keeps play stopped until its own menu closes.
		do
		{
			yield return null;
		} while (menus.pauseMenu.activeSelf || menus.penaltyPauseMenu.activeSelf);
		
		Variables.startGame = true; // Start the game first.
		// ResumeGame has stopped the old Playtimer. When the level is 0, a new one is started
		// only after both pause menus have closed.
		Variables.pauseOn = false;
		
		if(GeneralSettings.currentLevel == 0)
		{
			StartCoroutine(Playtimer()); // Start the timer later.
		}
	}
	
	// Timer for gameplay
	public IEnumerator Playtimer()
	{
		// startGame is checked only once per second, so one more tick can be counted after a pause
		// clears it, unless StopAllCoroutines ends the loop first.
		while(Variables.startGame) 
		{
			yield return new WaitForSeconds(1);
			playTime++;
			seconds	= playTime % 60;
			minutes	= (playTime / 60) % 60;
		}
	}

	/// <summary>
	/// Finds the first slot whose text equals value and refills it from the pending entries; if no
	/// slot matches, nothing changes.
	/// </summary>
	public void ChangeObjectInList(string key, string value)
	{
		if(items.item1text.text.Equals (value)) 
		{
			SetAndRemoveText(items.item1text, items.item1AnimHolder);
		}
		else if(items.item2text.text.Equals (value))
		{
			SetAndRemoveText(items.item2text, items.item2AnimHolder);
		}
		else if(items.item3text.text.Equals (value))
		{
			SetAndRemoveText(items.item3text, items.item3AnimHolder);
		}
		else if(items.item4text.text.Equals (value))
		{
			SetAndRemoveText(items.item4text, items.item4AnimHolder);
		}
	}
	
	private void SetAndRemoveText(Text itemText, GameObject itemAnimationHolder)
	{
		// The slot takes the first pending entry's text, and EnableCollider below removes that
		// same entry, so the text must be read first. When no entries remain, the slot empties
		// with the disappear animation.
		if (hiddenObjectsDictionary.Count > 0)
		{
			itemText.text = hiddenObjectsDictionary.First().Value;
			itemAnimationHolder.animation.Play ("ItemsAnimation");
		}

		else
		{
			itemText.text = string.Empty;

			itemAnimationHolder.animation.Play ("ItemsDisapearAnimation");
		}
		
		EnableCollider();
		
	}

	public void EnableCollider()
	{
		// Enables the collider of the scene object tied to the first pending entry, so
		// RaycastFunct2D can hit an item only once it is on the list, and then removes that entry.
		// A key with no case below is still removed without enabling anything.
		if(hiddenObjectsDictionary.Count > 0)
		{
			// Each item name maps to one object named Object_1 to Object_42, which GameObject.Find
			// looks up by name among active objects.
			switch(hiddenObjectsDictionary.First().Key)
			{
				case "Angel" : GameObject.Find("Object_1").collider2D.enabled = true;
					break;
					
				case "White Umbrella" : GameObject.Find("Object_2").collider2D.enabled = true;
					break;
					
				case "Crown": GameObject.Find("Object_3").collider2D.enabled = true;
					break;
					
				case "Security Camera" : GameObject.Find("Object_4").collider2D.enabled = true;
					break;
					
				case "Ribbon" : GameObject.Find("Object_5").collider2D.enabled = true;
					break;
					
				case "Poison" : GameObject.Find("Object_6").collider2D.enabled = true;
					break;
					
				case "Cat" : GameObject.Find("Object_7").collider2D.enabled = true;
					break;
					
				case "Knife" : GameObject.Find("Object_8").collider2D.enabled = true;
					break;
					
				case "Buddha" : GameObject.Find("Object_9").collider2D.enabled = true;
					break;
					
				case "Snail" : GameObject.Find("Object_10").collider2D.enabled = true;
					break;
					
				case "Compass" : GameObject.Find("Object_11").collider2D.enabled = true;
					break;
					
				case "Corn" : GameObject.Find("Object_12").collider2D.enabled = true;
					break;
					
				case "Cheese" : GameObject.Find("Object_13").collider2D.enabled = true;
					break;
					
				case "Pomegranate" : GameObject.Find("Object_14").collider2D.enabled = true;
					break;
					
				case "Hamburger" : GameObject.Find("Object_15").collider2D.enabled = true;
					break;
					
				case "Peaches" : GameObject.Find("Object_16").collider2D.enabled = true;
					break;
					
				case "Coconut" : GameObject.Find("Object_17").collider2D.enabled = true;
					break;
					
				case "Penguin" : GameObject.Find("Object_18").collider2D.enabled = true;
					break;
					
				case "Ship" : GameObject.Find("Object_19").collider2D.enabled = true;
					break;
					
				case "Airplane" : GameObject.Find("Object_20").collider2D.enabled = true;
					break;
					
				case "Tank" : GameObject.Find("Object_21").collider2D.enabled = true;
					break;
					
				case "Totem" : GameObject.Find("Object_22").collider2D.enabled = true;
					break;
					
				case "Hat": GameObject.Find("Object_23").collider2D.enabled = true;
					break;
					
				case "Accordion" : GameObject.Find("Object_24").collider2D.enabled = true;
					break;
					
				case "Clock" : GameObject.Find("Object_25").collider2D.enabled = true;
					break;
					
				case "Photo Camera" : GameObject.Find("Object_26").collider2D.enabled = true;
					break;
					
				case "Grapes" : GameObject.Find("Object_27").collider2D.enabled = true;
					break;
					
				case "Teapot" : GameObject.Find("Object_28").collider2D.enabled = true;
					break;
					
				case "Clef": GameObject.Find("Object_29").collider2D.enabled = true;
					break;
					
				case "Chair": GameObject.Find("Object_30").collider2D.enabled = true;
					break;
					
				case "Pizza": GameObject.Find("Object_31").collider2D.enabled = true;
					break;
					
				case "Chess Piece": GameObject.Find("Object_32").collider2D.enabled = true;
					break;
					
				case "Glove": GameObject.Find("Object_33").collider2D.enabled = true;
					break;
					
				case "Banana": GameObject.Find("Object_34").collider2D.enabled = true;
					break;
					
				case "Shoe": GameObject.Find("Object_35").collider2D.enabled = true;
					break;
					
				case "Fountain Pen": GameObject.Find("Object_36").collider2D.enabled = true;
					break;
					
				case "Axe": GameObject.Find("Object_37").collider2D.enabled = true;
					break;
					
				case "Yellow Rose": GameObject.Find("Object_38").collider2D.enabled = true;
					break;
					
				case "Mushroom": GameObject.Find("Object_39").collider2D.enabled = true;
					break;
					
				case "Paintbrush": GameObject.Find("Object_40").collider2D.enabled = true;
					break;
					
				case "Dog": GameObject.Find("Object_41").collider2D.enabled = true;
					break;
					
				case "Dart Board": GameObject.Find("Object_42").collider2D.enabled = true;
					break;
			}
			
			hiddenObjectsDictionary.Remove(hiddenObjectsDictionary.First().Key);
		}		
	}
	
	public void AddScore(int pointsPerObject)
	{
		// Only one multiplier applies, picked by the first set flag from 2x upward; with no flag
		// the base points count once. For example, combo3x with pointsPerObject 10 adds 30.
		if(combos.combo2x) pointsSum += 2*pointsPerObject;
		
		else if(combos.combo3x) pointsSum += 3*pointsPerObject;
		
		else if(combos.combo4x) pointsSum += 4*pointsPerObject;
		
		else if(combos.combo5x) pointsSum += 5*pointsPerObject;
		
		else if(combos.combo6x) pointsSum += 6*pointsPerObject;
		
		else pointsSum += 1*pointsPerObject; 
		
		GeneralSettings.pointsSum = pointsSum;
	}
	
	public void FillCombo()
	{	
		// Steps the combo up one level when a find comes while the bar is partly drained. A first
		// find sets fill to 1 and 2x; ComboByTime drains it, and a second find at fill 0.5 refills
		// it and moves to 3x. A find while fill is exactly 1 changes nothing.
		if (numberOfHiddenObjects > 0)
		{
		if(combos.comboFull.fillAmount == 0)
		{
			combos.comboFull.fillAmount = 1;
			combos.combo2x = true;
		}
		
		else if(combos.comboFull.fillAmount < 1 && combos.combo2x)
		{
			combos.comboFull.fillAmount = 1;
				combos.combo2x = false; combos.combo3x = true;
			
		}
		
		else if(combos.comboFull.fillAmount < 1 && combos.combo3x)
		{
			combos.comboFull.fillAmount = 1;
				combos.combo2x = combos.combo3x = false; combos.combo4x = true;
		}
		
		else if(combos.comboFull.fillAmount < 1 && combos.combo4x)
		{
			combos.comboFull.fillAmount = 1;
				combos.combo2x = combos.combo3x = combos.combo4x = false; combos.combo5x = true; 
		}
		
		else if(combos.comboFull.fillAmount < 1 && combos.combo5x)
		{
			combos.comboFull.fillAmount = 1;
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false; combos.combo6x = true; 
		}
		
		else if(combos.comboFull.fillAmount < 1 && combos.combo6x)
		{
			// 6x is the top level, so a find there only refills the bar.
			combos.comboFull.fillAmount = 1;
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false; 
				combos.combo6x = true;
		}

		}
		
		// The correct-answer sound plays even when no combo step is taken.
		SoundManager.Instance.SoundCorrectPlay();
	}
	
	public void ComboByTime()
	{
		// Drains the bar by a third of a unit per second of deltaTime, so when called every frame
		// a full bar empties in 3 seconds. At zero every flag clears and the next find restarts at
		// 2x. Each branch also clears the lower flags so only the current level stays set.
		if(combos.combo2x) //if combo is on level2
		{
			combos.comboFull.fillAmount -= 1f/3f*Time.deltaTime; // reduce fill combo in 3 seconds
			
			if(combos.comboFull.fillAmount <= 0)
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
		}
		
		else if(combos.combo3x) //if combo is on level3
		{
			combos.combo2x = false;
			combos.comboFull.fillAmount -= 1f/3f*Time.deltaTime;
			
			if(combos.comboFull.fillAmount <= 0)
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
		}
		
		else if(combos.combo4x) //if combo is on level4
		{
			combos.combo2x = combos.combo3x = false;
			combos.comboFull.fillAmount -= 1f/3f*Time.deltaTime;
			
			if(combos.comboFull.fillAmount <= 0)
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
		}
		
		else if(combos.combo5x) //if combo is on level5
		{
			combos.combo2x = combos.combo3x = combos.combo4x = false;
			combos.comboFull.fillAmount -= 1f/3f*Time.deltaTime;
			
			if(combos.comboFull.fillAmount <= 0)
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
		}
		
		else if(combos.combo6x) //if combo is on level6
		{
			combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
			combos.comboFull.fillAmount -= 1f/3f*Time.deltaTime;
			
			if(combos.comboFull.fillAmount <= 0)
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
		}
		
		else combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
	}
	
	public void WrongAnswer()
	{
		// Each miss restarts the two-second window that Update counts down and adds one to the
		// count.
		isWrongAnswer = true;
		
		timerForWrongAnswers = 2f;
		
		if (timerForWrongAnswers >=0)
		{
			numberOfWrongAnswers++;
		}
		
		// The marker goes at the cursor's world x and y, at depth 20, with this controller's
		// rotation.
		Ray wrongAnswerRay = Camera.main.ScreenPointToRay(Input.mousePosition);
		Vector3 wrongAnswerPosition = wrongAnswerRay.origin;
		
		GameObject wrongAnswer = WrongAnswerObjectPooler.instance.GetPooledObject();
		
		// When the pool has no free marker, none shows; the sound, the combo reset and the hint
		// reset still follow.
		if(wrongAnswer!=null)
		{
			wrongAnswer.transform.position = new Vector3(wrongAnswerPosition.x, wrongAnswerPosition.y, 20);
			
			wrongAnswer.transform.rotation = transform.rotation;
			wrongAnswer.SetActive(true);
		}
		
		SoundManager.Instance.SoundWrongPlay();
		
		// A miss costs the combo and any showing hint.
		ResetCombo();
		
		DisableHint();
	}
	
	public void ResetWrongAnswers()
	{
		// Clears the count and window and hides every active marker tagged WrongAnswer; nothing
		// happens when the count is already zero.
		if (numberOfWrongAnswers >0)
		{ 
			numberOfWrongAnswers = 0;
			timerForWrongAnswers = 0f;
			isWrongAnswer = false;
			
			GameObject[] wrongArray = GameObject.FindGameObjectsWithTag("WrongAnswer");
			
			if(wrongArray!=null)
			{
				for (int i = 0; i < wrongArray.Length; i++)
				{
					wrongArray[i].SetActive(false);
				}
			}
			
			else
			{
				Debug.LogWarning("wrongArray is null: "+wrongArray);
			}
		}
	}
	
	public void PauseGameOnFiveWrongAnswers ()
	{
		// Five misses, each within two seconds of the previous one, stop play with the penalty
		// menu in place of the normal pause menu.
		if(numberOfWrongAnswers >= 5)
		{
			numberOfWrongAnswers = 0;
			timerForWrongAnswers = 0f;
			isWrongAnswer =false;

			// PauseGame sets the pause flags, starts the teardown wait and shows the banner; its
			// pause menu is then hidden in favour of the penalty menu.
			PauseGame();

			if(menus.pauseMenu.activeSelf) menus.pauseMenu.SetActive(false);
			
			menuManager.ShowMenu(menus.penaltyPauseMenu);
			
			
			// SendMessage calls Start again on the penalty menu script, so it restarts each time
			// this penalty occurs.
			scripts.penaltyPauseMenuScript.SendMessage("Start"); // Start the PenaltyPauseMenu script
		}
	}
	
	public void ResetCombo()
	{
		combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
		
		combos.comboFull.fillAmount = 0;
	}
	
	/// <summary>
	/// Pays coinsForHint and saves the new balance once the hint is shown. With too few coins it
	/// opens the video-for-coins offer instead. The combo is reset in every case, even when a hint
	/// is already on.
	/// </summary>
	public void Hint() 
	{
		if(!hints.hintOn) // if hint is off
		{
			if(GeneralSettings.coins >= GeneralSettings.coinsForHint) //if coins is enough
			{
				HintTheObject(); //hint the object
				
				if(hints.hintOn) // pay only for a hint that shows
				{
					GeneralSettings.coins -= GeneralSettings.coinsForHint;
					PlayerPrefs.SetInt("coins",GeneralSettings.coins);
					PlayerPrefs.Save();

					hints.lostCoinsAnimator.Play (hints.lostCoinsState, -1, 0f); // play Lost coin Animation
				}
			}
			
			else //if coins is not enough
			{
				Debug.LogWarning("coins<: ");
				BuyCoins();
			}
		}
		
		ResetCombo();
		
		SoundManager.Instance.SoundClickPlay();
	}
	
	/// <summary>
	/// Shows the hint on the first child of HiddenObjects whose collider is enabled, meaning an
	/// item that is currently on the list. Nothing is shown and hintOn stays false if the pool is
	/// empty or no collider is enabled, and then Hint takes no coins.
	/// </summary>
	private void HintTheObject()
	{
		GameObject hiddenObjects = GameObject.Find("HiddenObjects");//find "HiddenObjects"
		
		if(hiddenObjects != null) //if HiddenObjects exists
		{
			// Walks the children in order and stops at the first enabled collider.
			int hiddenObjectTransformChildCount = hiddenObjects.transform.childCount;//and transform chlid count
			
			int i = 0;
			
			while(i < hiddenObjectTransformChildCount)
			{
				if(hiddenObjects.transform.GetChild(i).collider2D.enabled == true)// if transformChild and it's collider is enabled
				{
					GameObject objectToHint = HintObjectPooler.instance.GetPooledObject(); // Get the hinted object
					
					// With no free marker in the pool, hintOn stays false and Hint charges
					// nothing.
					if (objectToHint==null) return;
					
					hints.hintOn = true;
					
					// The marker takes the item's x and y at depth 20, plus its rotation.
					objectToHint.transform.position = new Vector3(hiddenObjects.transform.GetChild(i).transform.position.x, hiddenObjects.transform.GetChild(i).transform.position.y, 20);
					objectToHint.transform.rotation = hiddenObjects.transform.GetChild(i).transform.rotation;
					
					objectToHint.SetActive(true);
					
					// The button stays off while the marker shows; DisableHint turns it back on,
					// and DisableHintAfterSeconds does so only when coins allow.
					if(objectToHint.activeInHierarchy) DisableBtnHint();
					
					break; //break out of the loop
				}	
				
				i++;
			}
		}
		
		else
			Debug.LogWarning("hiddenObjects is null: "+hiddenObjects);
		
	}
	
	public void DisableHint()
	{ 
		// Hides the hint at once and resets both hint timers; the button is then re-enabled
		// without checking coins.
		hints.hintOn = false;
		hints.hintDisableTime = 1.5f; 
		hints.hintInactivityTime = 10f;
		
		GameObject[] hintsArray = GameObject.FindGameObjectsWithTag("Hint");
		
		if(hintsArray != null)
		{
			for (int i = 0; i < hintsArray.Length; i++)
			{
				hintsArray[i].SetActive(false); //disable the hint here
			}
			
			EnableBtnHint();
		}
		
		else
		{
			Debug.LogWarning("hintsArray is null: "+hintsArray);
		}
	}
	
	private void CheckCoinsForHint() //checking and displaying
	{
		if(GeneralSettings.coins >= GeneralSettings.coinsForHint)
		{
			EnableBtnHint();
		}
	}
	
	private void EnableBtnHint()
	{
		hints.btnHint.interactable = true;
	}
	
	private void DisableBtnHint()
	{
		hints.btnHint.interactable = false;
	}

	private void BuyCoins()
	{	
		try 
		{
			menuManager.ShowMenu(menus.videoForCoinsMenu);
			// Stops play the same way a pause does, and the board is hidden until VideoForCoinsYes
			// or VideoForCoinsNo brings it back.
			Variables.startGame = false; 
			Variables.pauseOn = true;
			StopAllCoroutines(); // ends the running timer now; the answer starts a new one
			
			switch (GeneralSettings.gameNumberInLevel[0])
			{
				case 1: games.game1.SetActive(false); break;
				case 2: games.game2.SetActive(false); break;
				case 3: games.game3.SetActive(false); break;
				case 4: games.game4.SetActive(false); break;
				case 5: games.game5.SetActive(false); break;
				case 6: games.game6.SetActive(false); break;
			}
			
			ResetCombo();
			
			DisableHint();
			
			SoundManager.Instance.BackgroundMusicStop();
			SoundManager.Instance.BackgroundMenuMusicPlay();
			SoundManager.Instance.SoundClickPlay();
			
		}
		
		catch (UnityException ex) 
		{
			Debug.LogError("ex.Message: "+ex.Message);
		}
		
	}
	
	public void VideoForCoinsYes()
	{
		// Requests the coin video, then resumes play the same way VideoForCoinsNo does.
		BannerAndInterstital.Instance.WatcUnityAdsVideoForCoins();
		
		Variables.startGame = true; 
		Variables.pauseOn = false;
		
		switch (GeneralSettings.gameNumberInLevel[0])
		{
			case 1: games.game1.SetActive(true); break;
			case 2: games.game2.SetActive(true); break;
			case 3: games.game3.SetActive(true); break;
			case 4: games.game4.SetActive(true); break;
			case 5: games.game5.SetActive(true); break;
			case 6: games.game6.SetActive(true); break;
		}
		
		// Starts a new timer because BuyCoins stopped the previous one.
		StartCoroutine(Playtimer());
		
		SoundManager.Instance.BackgroundMenuMusicStop();
		SoundManager.Instance.BackgroundMusicPlay();
		SoundManager.Instance.SoundClickPlay();
		
		SoundManager.Instance.SoundClickPlay();
		
		menuManager.ShowMenu(menus.gamePlayMenu);
	}
	
	public void VideoForCoinsNo()
	{
		// Declining resumes play: the flags are set, the board is shown, a new timer is started
		// and the gameplay menu returns.
		Variables.startGame = true; 
		Variables.pauseOn = false;
		
		switch (GeneralSettings.gameNumberInLevel[0])
		{
			case 1: games.game1.SetActive(true); break;
			case 2: games.game2.SetActive(true); break;
			case 3: games.game3.SetActive(true); break;
			case 4: games.game4.SetActive(true); break;
			case 5: games.game5.SetActive(true); break;
			case 6: games.game6.SetActive(true); break;
		}
		
		StartCoroutine(Playtimer());
		
		SoundManager.Instance.BackgroundMenuMusicStop();
		SoundManager.Instance.BackgroundMusicPlay();
		SoundManager.Instance.SoundClickPlay();
		
		SoundManager.Instance.SoundClickPlay();
		
		menuManager.ShowMenu(menus.gamePlayMenu);
	}
	
	public string RaycastFunct2D(Vector3 v) 
	{
		// Converts the screen point to world space and casts with a zero direction, which hits
		// only a collider covering that point. Returns that object's name, or an empty string when
		// nothing is hit, so disabled item colliders never count.
		Vector2 worldPoint = Camera.main.ScreenToWorldPoint(v);
		RaycastHit2D hit = Physics2D.Raycast(worldPoint, new Vector2(0, 0));
		
		if (hit.collider != null) 
			return hit.transform.name;
		
		return string.Empty;
	}
}

/// <summary>
/// Holds the six boards; gameNumberInLevel[0] values 1 to 6 select game1 to game6 throughout the
/// controller.
/// </summary>
[Serializable]
public class Games
{
	public GameObject game1;
	public GameObject game2;
	public GameObject game3;
	public GameObject game4;
	public GameObject game5;
	public GameObject game6;
}

[Serializable]
public class ScriptsL7
{
	public HighScoreMenu highScoreScript;
	/// <summary>
	/// Restarted through SendMessage by PauseGameOnFiveWrongAnswers.
	/// </summary>
	public PenaltyPauseMenu penaltyPauseMenuScript;
}
