/*
 * Runs one hidden-object game in world 2. Awake resets the score and counters, hides the menus,
 * turns on the game object picked by GeneralSettings.world2CurrentLevel and
 * world2GameNumberInLevel, then schedules StartGame. StartGame starts a count-up timer for level 4
 * or a 30-second countdown for level 5. Update handles hint timing, the wrong-answer window, the
 * five-mistake penalty pause and the Escape key. Pausing and the coin-purchase menu hide that game
 * object and stop the timer coroutines, and the matching resume paths bring them back, all
 * coordinated through the shared Variables.startGame and Variables.pauseOn flags.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class GameControllerLevelEight : MonoBehaviour
{
	/// <summary>
	/// Awake reads and writes items, bingos, hints, menus, menuManager and games directly, so all
	/// of them must be assigned in the scene before it runs.
	/// </summary>
	public ScriptsL7 scripts;
	public ItemsL7 items;
	public CombosL7 combos;
	public GamesL7 games;
	public MenusL7 menus;
	public HintL7 hints;
	public BingoL7 bingos;
	public MenuManager menuManager;

	/// <summary>
	/// Whole seconds elapsed in a level-4 game. It is zeroed only in StartGame, so a timer
	/// restarted after a pause carries on from this count.
	/// </summary>
	private int playTime = 0;
	/// <summary>
	/// Display parts worked out from playTime or timeInt; both timer coroutines share them.
	/// </summary>
	private int minutes=0, seconds=0;
	public Text timeText;

	private GameObject item1, item2, item3, item4;
	private Text item1text, item2text, item3text, item4text;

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

	/// <summary>
	/// While true, Update drains timerForWrongAnswers.
	/// </summary>
	private bool isWrongAnswer;
	[HideInInspector]
	public int numberOfWrongAnswers;
	

	/// <summary>
	/// Seconds left in the level-5 countdown. Awake sets it to 30, and it is never refilled in this
	/// class.
	/// </summary>
	private int timeInt = 0;
	
	public int TimeInt{
		get{ return timeInt;}
		set{timeInt=value;}
	}

	/// <summary>
	/// ChangeFontForRussian swaps every Text between these two fonts. currentUsedFont records which
	/// one is applied, so the scan over all Texts runs only when the language actually changes.
	/// </summary>
	public Font normalFont;
	public Font russianFont;
	public Font currentUsedFont;


	void Awake(){

		// Stores the current world-2 level in PlayerPrefs and writes it to disk at once with Save.
		PlayerPrefs.SetInt ("world2Level", GeneralSettings.world2CurrentLevel);

		PlayerPrefs.Save ();

		print ("game in level " + GeneralSettings.world2CurrentLevel + ": " + GeneralSettings.world2GameNumberInLevel [GeneralSettings.world2CurrentLevel]);

		startGameTime = 1.25f;

		// The chained assignment sets all three values to 0.
		numberOfHiddenObjects = pointsSum = GeneralSettings.world2PointsSum = 0 ;

		// Empties the four list slots; SetAndRemoveText fills them later.
		items.item4text.text = items.item3text.text = items.item2text.text = items.item1text.text = string.Empty ;

		timerForWrongAnswers = 0f;

		numberOfWrongAnswers = 0;

		// Stored as a hash so Animator state checks compare integers rather than strings.
		bingos.bingoStateHash = Animator.StringToHash ("Base Layer.Bingo2Animation"); 
		
		timeInt = 30;

		// These starting values of 1.5 s and 10 s are the same ones DisableHint and
		// DisableHintAfterSeconds restore.
		hints.hintDisableTime = 1.5f;
		hints.hintInactivityTime = 10f;
		hints.lostCoinsState = Animator.StringToHash ("Base Layer.LoseCoins");

		hints.buyCoinsState = Animator.StringToHash ("Base Layer.BuyHints");

			// menuManager is given the five menus, and then each menu is disabled so that none is
			// showing when play starts.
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

	

		// A level or game number with no case here leaves every game object as it is.
		if (GeneralSettings.world2CurrentLevel == 4) {
			switch (GeneralSettings.world2GameNumberInLevel [4]) {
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
		} else if (GeneralSettings.world2CurrentLevel == 5) {
			int gameNumberInLevel = GeneralSettings.world2GameNumberInLevel [5];

			switch (gameNumberInLevel) {
			case 1: 
				if (!games.gameTA.activeSelf) {
					games.gameTA.SetActive (true);
				}
				break;
			}
		}
	
		// With startGameTime at 1.25, the gameplay menu and timer appear 1.25 seconds after Awake.
		Invoke("StartGame", startGameTime);

		// This only enables the hint button. If coins are short, the button keeps whatever state
		// the scene gave it.
		CheckCoinsForHint ();

		SoundManager.Instance.BackgroundMenuMusicStop();
		SoundManager.Instance.BackgroundMusicPlay();

		ChangeFontForRussian();
		
	}

	/// <summary>
	/// Resources.FindObjectsOfTypeAll also returns inactive Texts, so hidden menus are switched
	/// too. Example: the language becomes "_rus" while currentUsedFont is normalFont, so every Text
	/// using normalFont moves to russianFont. Calling it again changes nothing until the language
	/// changes back.
	/// </summary>
	public void ChangeFontForRussian(){

		if (PlayerPrefs.GetString("choosenLanguage") == "_rus"){

			if(currentUsedFont != russianFont){
			currentUsedFont = russianFont;

			Text[] texts = Resources.FindObjectsOfTypeAll<Text> ();
			foreach (Text text in texts) {
				if (text.font == normalFont){

						text.font = russianFont;

				}
			}
		}
		}

		// This is the reverse swap, and it runs only if the Russian font was applied earlier.
		if (PlayerPrefs.GetString ("choosenLanguage") != "_rus") {
			if(currentUsedFont == russianFont){
				currentUsedFont = normalFont;
				
				Text[] texts = Resources.FindObjectsOfTypeAll<Text> ();
				foreach (Text text in texts) {
					if (text.font == russianFont){
						
						text.font = normalFont;
						
					}
				}
			}
		} 
	}
	
	/// <summary>
	/// Clears the combo and the elapsed time, then starts the timer that matches the level. Level
	/// numbers other than 4 and 5 start no timer.
	/// </summary>
	private void StartGame(){
		menuManager.ShowMenu (menus.gamePlayMenu);

		Variables.startGame = true;

		combos.comboFull.fillAmount = 0f; 
		combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;

		playTime = seconds = minutes = 0;

			if (GeneralSettings.world2CurrentLevel == 4) {
				StartCoroutine (Playtimer ()); 

			} else if (GeneralSettings.world2CurrentLevel == 5) {
				// Shows 00:30 straight away, matching the 30 that Awake put in timeInt, so the
				// first tick displays 00:29.
				timeText.text = string.Format ("{0:00}:{1:00}", minutes, 30);
				StartCoroutine (CountdownTimer ()); 
			}
	}

	/// <summary>
	/// Game logic runs only while startGame is true. The Escape check sits outside that block so
	/// that a paused game can still be resumed.
	/// </summary>
	void Update(){ //only in game

		
		if (Variables.startGame) {

		HintBtnInactivity();
		
		DisableHintAfterSeconds();
		
		// The window drains only after a mistake. Once it reaches zero, the mistake count and flag
		// are cleared, so five mistakes must each come less than 2 s after the one before.
		if (isWrongAnswer) {
			timerForWrongAnswers -= Time.deltaTime;
		}
		
		if (timerForWrongAnswers <= 0f) {
			timerForWrongAnswers = 0f;
			numberOfWrongAnswers = 0;
			
			isWrongAnswer = false;
		}
		
		PauseGameOnFiveWrongAnswers ();
		
		}

		PauseGameOnBackspace ();
	}
	
	/// <summary>
	/// Escape toggles between playing and paused. When neither flag is set, as on the coin menu, it
	/// does nothing.
	/// </summary>
	private void PauseGameOnBackspace(){
		if (Input.GetKeyUp(KeyCode.Escape)) { 
			if (Variables.startGame) {
				PauseGame();
			} else if (Variables.pauseOn) {
				ResumeGame();
			}
		}
	}

	/// <summary>
	/// The loop checks startGame only after each one-second wait, so it ends on the tick after a
	/// pause. Example: playTime 75 shows 01:15. Minutes wrap at 60, so 3600 shows 00:00.
	/// </summary>
	private IEnumerator Playtimer(){
		while (Variables.startGame) {
			yield return new WaitForSeconds (1);//one second
			
			playTime = playTime + 1;
			
			seconds = playTime % 60;
			minutes = playTime / 60 % 60; 
			
			timeText.text = string.Format ("{0:00}:{1:00}", minutes, seconds);

		}
	}
	

	//timed game
	private IEnumerator CountdownTimer(){
		// Example: with timeInt at 5, the tick plays the clock sound, drops to 4 and shows 00:04,
		// so ticks from 5 down to 1 make five clock sounds. At zero, every later tick rewrites the
		// display and calls ClockPlayStop and ClockEndPlay while startGame stays true.
		while (Variables.startGame) {
		
			yield return new WaitForSeconds(1);
		
			if (timeInt > 0) {
				if(timeInt <=5 && timeInt > 0){
					SoundManager.Instance.ClockPlay();
				}
				timeInt--;
				
				seconds = timeInt % 60;
				
				minutes = timeInt / 60 % 60;
				
				timeText.text = string.Format ("{0:00}:{1:00}", minutes, seconds);
			
			} else {
				timeText.text = string.Format ("{0:00}:{1:00}", minutes, timeInt);
				
				SoundManager.Instance.ClockPlayStop();

				SoundManager.Instance.ClockEndPlay();
				
			}	
		}
	}

	/// <summary>
	/// Counts down 10 s while no hint is showing and a hint is affordable. Once the count goes
	/// below zero, the button's animation and sound play and the count restarts at 10. While a hint
	/// is showing or coins are short, the count is held at 10.
	/// </summary>
	private void HintBtnInactivity(){
		if (hints.hintInactivityTime >= 0f && ! hints.hintOn && GeneralSettings.coins >= GeneralSettings.coinsForHint) {	
			hints.hintInactivityTime -= Time.deltaTime;
		} else if(! hints.hintOn && GeneralSettings.coins >= GeneralSettings.coinsForHint){
			hints.buttonHintAnimHolder.animation.Play ();
			
			SoundManager.Instance.SoundHintInactivity();
			
			hints.hintInactivityTime = 10f;
		}else if(hints.hintOn || GeneralSettings.coins < GeneralSettings.coinsForHint){
			hints.hintInactivityTime = 10f;
		}
	}
	
	/// <summary>
	/// A hint stays visible for 1.5 s. Then every active "Hint"-tagged object is hidden, both
	/// timers are restored, and the button is re-enabled if coins still allow it.
	/// </summary>
	private void DisableHintAfterSeconds(){
		
		if (hints.hintOn) {
			hints.hintDisableTime -= Time.deltaTime;
			
			if (hints.hintDisableTime <= 0f) {
				
				hints.hintOn = ! hints.hintOn;
				
				GameObject [] hintsArray = GameObject.FindGameObjectsWithTag ("Hint") ;

				for (int i = 0; i < hintsArray.Length; i++) {
					hintsArray [i].SetActive (false);
				}
				
				hints.hintInactivityTime = 10f;
				
				hints.hintDisableTime = 1.5f;
				
				CheckCoinsForHint();
				
			}
		}
		
	}

	/// <summary>
	/// The do-while yields at least one frame before it reads the Animator, and then waits until
	/// layer 0's normalizedTime reaches 1, meaning one full play. After that it hides the game
	/// object, stops every coroutine on this component (including the timers), clears the combo and
	/// hint, and switches to menu music.
	/// </summary>
	public IEnumerator WaitForAnimation ( Animator animator ){

		do {
			yield return null;
		} while ( animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 1f); 
		
		if (GeneralSettings.world2CurrentLevel == 4) {
			switch (GeneralSettings.world2GameNumberInLevel [4]) {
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
		} else if (GeneralSettings.world2CurrentLevel == 5) {
			int gameNumberInLevel = GeneralSettings.world2GameNumberInLevel[5];
			
			switch (gameNumberInLevel) {
				case 1: 
					games.gameTA.SetActive (false);
					break;
				}
		}

		StopAllCoroutines();
		
		ResetCombo ();
		DisableHint ();
		
		SoundManager.Instance.BackgroundMusicStop();
		SoundManager.Instance.BackgroundMenuMusicPlay();
		SoundManager.Instance.SoundClickPlay();
	}

	//select Pause button or on Backspace
	public void PauseGame(){			

		// startGame becomes false at once, so Update's game logic stops and the timer loops end
		// after their current wait.
		menuManager.ShowMenu (menus.pauseMenu);

		Variables.startGame = false;
		Variables.pauseOn = true;
		
		// The game object is hidden only after the pause menu's animation has finished playing.
		StartCoroutine (WaitForAnimation (menus.pauseMenu.GetComponent <Animator>()));

		
		// The banner shows while paused, and ResumeGame hides it again.
		BannerAndInterstital.Instance.ShowBanner ();

		
	}
	
	//in PauseMenu
	public void ResumeGame(){		
		
		// Everything below, including reactivating the game object and switching music, happens
		// immediately. Only the flags and the timer wait for the menu to close.
		BannerAndInterstital.Instance.HideBanner ();

		menuManager.ShowMenu (menus.gamePlayMenu);
		
		StopAllCoroutines(); // also ends a timer that a pause shorter than its animation left waiting
		//to continue animation 
		StartCoroutine (WaitForPauseMenuToClose ());
		
		//back to the default gameobjects which were disabled
		if (GeneralSettings.world2CurrentLevel == 4) {
			switch (GeneralSettings.world2GameNumberInLevel [4]) {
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
		} else if (GeneralSettings.world2CurrentLevel == 5) {
			int gameNumberInLevel = GeneralSettings.world2GameNumberInLevel[5];
			switch (gameNumberInLevel) {
				case 1: 
					if(!games.gameTA.activeSelf){
						games.gameTA.SetActive (true);	
					}
				break;
			}
		}
		
		SoundManager.Instance.BackgroundMenuMusicStop();
		SoundManager.Instance.BackgroundMusicPlay();
		SoundManager.Instance.SoundClickPlay();
	}
	
	/// <summary>
	/// Polls every frame until neither pauseMenu nor penaltyPauseMenu is active, and only then
	/// restores the flags and restarts the timer. Playtimer continues from the stored playTime and
	/// CountdownTimer from timeInt, so no time is lost or re-added.
	/// </summary>
	private IEnumerator WaitForPauseMenuToClose () {
		do { 
			yield return null; 
		} while (
		        menus.pauseMenu.activeSelf || menus.penaltyPauseMenu.activeSelf); 
		
		Variables.startGame = true;
		Variables.pauseOn = false;
		
		if (GeneralSettings.world2CurrentLevel == 4) {
			StartCoroutine (Playtimer ()); 
			
		} else if (GeneralSettings.world2CurrentLevel == 5) {
			StartCoroutine (CountdownTimer ()); 
		}
	}


	//items
	public void ChangeObjectInList(string key, string value){ //List item, highScoreMenu

		if (items.item1text.text.Equals (value)) {
			SetAndRemoveText(items.item1text, items.item1AnimHolder);
		
		} else if (items.item2text.text.Equals (value)) {
			SetAndRemoveText(items.item2text, items.item2AnimHolder);
		} else if (items.item3text.text.Equals (value)) {
		    SetAndRemoveText(items.item3text, items.item3AnimHolder);
		} else if (items.item4text.text.Equals (value)) {
		   SetAndRemoveText(items.item4text, items.item4AnimHolder);
		}
	}
	
	/// <summary>
	/// The slot's text is read from the first dictionary entry before EnableCollider removes that
	/// entry, so the text and the collider belong to the same object. Example: if the first entry
	/// is "Clock", the slot shows its value, Object_2's collider is enabled, and "Clock" leaves the
	/// dictionary. An empty dictionary clears the slot and plays the disappear animation instead.
	/// </summary>
	private void SetAndRemoveText(Text itemText, GameObject itemAnimationHolder){

		if (hiddenObjectsDictionary.Count > 0) {
			itemText.text = hiddenObjectsDictionary.First().Value;  
			itemAnimationHolder.animation.Play ("ItemsAnimation");
		} else {
			itemText.text = string.Empty;
			itemAnimationHolder.animation.Play ("ItemsDisapearAnimation");
		}

		//EnableCollider
		EnableCollider ();
	}


	//change the collider state to true
	public void EnableCollider(){
		// Each name maps to one fixed scene object, Object_1 to Object_42, and that object's 2D
		// collider is turned on so it becomes the active target. A key with no case here is still
		// removed, without enabling anything.
		if(hiddenObjectsDictionary.Count > 0){
			switch(hiddenObjectsDictionary.First ().Key){
				case "Butterfly": 
					GameObject.Find("Object_1").collider2D.enabled = true;
					break;
				case "Clock": 
					GameObject.Find("Object_2").collider2D.enabled = true;
					break;
				case "Pigeon": 
					GameObject.Find("Object_3").collider2D.enabled = true;
					break;
				case "Cat": 
					GameObject.Find("Object_4").collider2D.enabled = true;
					break;
				case "Angel": 
					GameObject.Find("Object_5").collider2D.enabled = true;
					break;
				case "Parrot": 
					GameObject.Find("Object_6").collider2D.enabled = true;
					break;
				case "Teddy Bears": 
					GameObject.Find("Object_7").collider2D.enabled = true;
					break;
				case "Ship": 
					GameObject.Find("Object_8").collider2D.enabled = true;
					break;
				case "Shoes": 
					GameObject.Find("Object_9").collider2D.enabled = true;
					break;
				case "Radio": 
					GameObject.Find ("Object_10").collider2D.enabled = true;
					break;
			
				case "Mask": 
					GameObject.Find ("Object_11").collider2D.enabled = true;
					break;
				case "Heart Box": 
					GameObject.Find ("Object_12").collider2D.enabled = true;
					break;
				case "Pipe": 
					GameObject.Find ("Object_13").collider2D.enabled = true;
					break;
				case "Bee": 
					GameObject.Find ("Object_14").collider2D.enabled = true;
					break;
				case "White Rose": 
					GameObject.Find ("Object_15").collider2D.enabled = true;
					break;
				case "Seashell": 
					GameObject.Find ("Object_16").collider2D.enabled = true;
					break;
				case "Book": 
					GameObject.Find ("Object_17").collider2D.enabled = true;
					break;
				case "Hat": 
					GameObject.Find ("Object_18").collider2D.enabled = true;
					break;
				case "Bricks": 
					GameObject.Find ("Object_19").collider2D.enabled = true;
					break;
				case "Bullets": 
					GameObject.Find ("Object_20").collider2D.enabled = true;
					break;
				case "Crown": 
					GameObject.Find ("Object_21").collider2D.enabled = true;
					break;
				case "Duck": 
					GameObject.Find ("Object_22").collider2D.enabled = true;
					break;
				case "Key": 
					GameObject.Find ("Object_23").collider2D.enabled = true;
					break;
				case "Telephone": 
					GameObject.Find ("Object_24").collider2D.enabled = true;
					break;
				case "Hummingbird": 
					GameObject.Find ("Object_25").collider2D.enabled = true;
					break;

				case "Wreath": 
					GameObject.Find ("Object_26").collider2D.enabled = true;
					break;
				case "Cigar": 
					GameObject.Find ("Object_27").collider2D.enabled = true;
					break;
				case "Knight Armor": 
					GameObject.Find ("Object_28").collider2D.enabled = true;
					break;
				case "Gramophone": 
					GameObject.Find ("Object_29").collider2D.enabled = true;
					break;
				case "Chess piece": 
					GameObject.Find ("Object_30").collider2D.enabled = true;
					break;
				case "Pen": 
					GameObject.Find ("Object_31").collider2D.enabled = true;
					break;
				case "Saddle": 
					GameObject.Find ("Object_32").collider2D.enabled = true;
					break;
				case "Frog": 
					GameObject.Find ("Object_33").collider2D.enabled = true;
					break;
				case "Umbrella": 
					GameObject.Find ("Object_34").collider2D.enabled = true;
					break;
				case "Rat": 
					GameObject.Find ("Object_35").collider2D.enabled = true;
					break;

				case "Matches": 
					GameObject.Find ("Object_36").collider2D.enabled = true;
					break;
				case "Christmas Ornament": 
					GameObject.Find ("Object_37").collider2D.enabled = true;
					break;
				case "Thread": 
					GameObject.Find ("Object_38").collider2D.enabled = true;
					break;
				case "Hookah": 
					GameObject.Find ("Object_39").collider2D.enabled = true;
					break;
				case "Knife": 
					GameObject.Find ("Object_40").collider2D.enabled = true;
					break;
				case "Bird Cage": 
					GameObject.Find ("Object_41").collider2D.enabled = true;
					break;
				case "Pitcher": 
					GameObject.Find ("Object_42").collider2D.enabled = true;
					break;
			}
			// Removing the entry here moves the next object to the front for the following call.
			hiddenObjectsDictionary.Remove (hiddenObjectsDictionary.First ().Key);
		}
	}
	
	/// <summary>
	/// Only the first combo flag that is true sets the multiplier. Example: 10 points with combo3x
	/// set adds 30; with no flag set it adds 10.
	/// </summary>
	public void AddScore(int pointsPerObject){ //gameColliders
		
		if(combos.combo2x){
			pointsSum += 2 * pointsPerObject;
		} else if(combos.combo3x){
			pointsSum += 3 * pointsPerObject;
		} else if(combos.combo4x){
			pointsSum += 4 * pointsPerObject;
		} else if(combos.combo5x){
			pointsSum += 5 * pointsPerObject;
		} else if(combos.combo6x){
			pointsSum += 6 * pointsPerObject;
		}else {
			pointsSum += 1 * pointsPerObject;
		}
		
		//copy pointsSum to GeneralSetting for future use in HighScoreMenu
		GeneralSettings.world2PointsSum = pointsSum;
		
	}
	
	#region combo
	
	/// <summary>
	/// Each find refills the bar to 1 and steps the multiplier 2x, 3x, 4x, 5x, 6x, staying at 6x
	/// after that. A find from an empty bar starts at 2x. A find while the bar is still exactly
	/// full changes nothing, because every later branch needs fillAmount below 1.
	/// </summary>
	public void FillCombo(){
		if (numberOfHiddenObjects > 0) {
			
			if (combos.comboFull.fillAmount == 0f) {
				combos.comboFull.fillAmount = 1f;
				combos.combo2x = true;
			} else if (combos.comboFull.fillAmount < 1f && combos.combo2x) {
				combos.comboFull.fillAmount = 1f;
				combos.combo2x = false;
				combos.combo3x = true;
				
			} else if (combos.comboFull.fillAmount < 1f && combos.combo3x) {
				combos.comboFull.fillAmount = 1f;
				combos.combo2x = combos.combo3x = false;
				combos.combo4x = true;
			} else if (combos.comboFull.fillAmount < 1f && combos.combo4x) {
				combos.comboFull.fillAmount = 1f;
				combos.combo2x = combos.combo3x = combos.combo4x = false;
				combos.combo5x = true;
			} else if (combos.comboFull.fillAmount < 1f && combos.combo5x) {
				combos.comboFull.fillAmount = 1f;
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
				combos.combo6x = true;
			} else if (combos.comboFull.fillAmount < 1f && combos.combo6x) {
				combos.comboFull.fillAmount = 1f;
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
				combos.combo6x = true;
			}
		}
		
		SoundManager.Instance.SoundCorrectPlay();
		
		//hint inactivity false
		hints.hintInactivityTime = 10f;
	}
	
	
	/// <summary>
	/// The bar drains by 1/3 per second through Time.deltaTime, so a full bar lasts about 3 s of
	/// per-frame calls. When it empties, every flag is cleared and the next find starts again at
	/// 2x. Each branch also clears the lower flags, so only the highest one stays set.
	/// </summary>
	public void ComboByTime(){
		
		if (combos.combo2x) {
			combos.comboFull.fillAmount -= (1f / 3) * Time.deltaTime;
			if(combos.comboFull.fillAmount <= 0f){
				combos.combo2x = combos.combo3x =  combos.combo4x =  combos.combo5x =  combos.combo6x = false;
			}
		}  else if (combos.combo3x) {
			combos.combo2x =  false;
			combos.comboFull.fillAmount -= (1f / 3) * Time.deltaTime;
			if(combos.comboFull.fillAmount <= 0f){
				combos.combo2x =  combos.combo3x =  combos.combo4x =  combos.combo5x =  combos.combo6x = false;
			}
		}  else if (combos.combo4x) {
			combos.combo2x =  combos.combo3x = false;
			combos.comboFull.fillAmount -= (1f / 3) * Time.deltaTime;
			if(combos.comboFull.fillAmount <= 0f){
				combos.combo2x =  combos.combo3x =  combos.combo4x =  combos.combo5x =  combos.combo6x = false;
			}
		}  else if (combos.combo5x) {
			combos.combo2x =  combos.combo3x =  combos.combo4x = false;
			combos.comboFull.fillAmount -= (1f / 3) * Time.deltaTime;
			if(combos.comboFull.fillAmount <= 0f){
				combos.combo2x =  combos.combo3x =  combos.combo4x =  combos.combo5x =  combos.combo6x = false;
			}
		}  else if (combos.combo6x) {
			combos.combo2x =  combos.combo3x =  combos.combo4x =  combos.combo5x = false;
			combos.comboFull.fillAmount -= (1f / 3) * Time.deltaTime;
			if(combos.comboFull.fillAmount <= 0f){
				combos.combo2x =  combos.combo3x =  combos.combo4x =  combos.combo5x =  combos.combo6x = false;
			}
		}else {
			combos.combo2x =  combos.combo3x =  combos.combo4x =  combos.combo5x = false;
		}
		
	}
	#endregion
	
	
	public void WrongAnswer(){
		isWrongAnswer = true;
		// Every mistake restarts the 2-second window rather than adding to it.
		timerForWrongAnswers = 2f;

		if (timerForWrongAnswers >= 0) {
			numberOfWrongAnswers++;
		}
		
		// The ray's origin supplies the x and y of the click. The marker is placed at z 20, the
		// same depth HintTheObject uses for hints.
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		Vector3 rayOrigin = ray.origin;
		
		GameObject wrongAnswer = WrongAnswerObjectPooler.instance.GetPooledObject ();
		// If the pool is empty no marker shows, but the sound and the combo and hint resets still
		// follow.
		if (wrongAnswer != null) {
			wrongAnswer.transform.position = new Vector3 (rayOrigin.x, rayOrigin.y, 20f);
			wrongAnswer.transform.rotation = gameObject.transform.rotation;
			wrongAnswer.SetActive (true);
		}
		
		
		//sound
		SoundManager.Instance.SoundWrongPlay();
		
		// A mistake costs the current multiplier and removes any visible hint.
		ResetCombo ();
		DisableHint ();
	}


	/// <summary>
	/// Nothing happens unless a mistake is pending. Otherwise the count and window are cleared and
	/// every active "WrongAnswer" marker is hidden.
	/// </summary>
	public void ResetWrongAnswers(){
		if (numberOfWrongAnswers > 0) {
			numberOfWrongAnswers = 0;
			timerForWrongAnswers = 0f;
			isWrongAnswer = false;
			
			GameObject [] wrongArray = GameObject.FindGameObjectsWithTag ("WrongAnswer") ;
			if (wrongArray != null) {
				
				for (int i = 0; i < wrongArray.Length; i++) {
					wrongArray [i].SetActive (false);
				}
				
			} else {
				Debug.LogWarning ("wrongArray is null: " + wrongArray);
			}
		}
		
	}
	
	public void PauseGameOnFiveWrongAnswers(){
		
		// The counters are cleared first, so the next frames do not trigger the penalty again.
		if (numberOfWrongAnswers >= 5) {
			numberOfWrongAnswers = 0;
			timerForWrongAnswers = 0f;
			isWrongAnswer = false;
			
			// PauseGame sets the pause flags and shows the banner, and then its pause menu is
			// hidden at once so that only the penalty menu is visible.
			PauseGame ();
			if (menus.pauseMenu.activeSelf) {
				menus.pauseMenu.SetActive (false);
			}
			
			
			
			menuManager.ShowMenu (menus.penaltyPauseMenu);
			
			
			// SendMessage runs the penalty script's Start method again, so its setup repeats on
			// every penalty.
			scripts.penaltyPauseMenuScript.SendMessage ("Start");
		}
	}
	
	
	
	/// <summary>
	/// Clears every multiplier flag and empties the bar; AddScore then falls back to one times the
	/// points.
	/// </summary>
	public void ResetCombo(){
		combos.combo2x = combos.combo3x =  combos.combo4x =  combos.combo5x = combos.combo6x = false;
		combos.comboFull.fillAmount = 0f;
	}

	public void Hint(){
		if (!hints.hintOn ) {
			// Example: with 30 coins and coinsForHint at 10, a hint that shows leaves 20, which is
			// written to PlayerPrefs "coins" straight away.
			if (GeneralSettings.coins >= GeneralSettings.coinsForHint) {
				HintTheObject ();
				// Only a hint that shows is paid for.
				if (hints.hintOn) {
					GeneralSettings.coins -= GeneralSettings.coinsForHint;
					PlayerPrefs.SetInt ("coins", GeneralSettings.coins);
					PlayerPrefs.Save ();
					hints.lostCoinsAnimator.Play(hints.lostCoinsState,-1,0f);
				}
			} else {
				Debug.LogWarning ("coins<: ");
				// With too few coins, the purchase menu opens instead, and that pauses play.
				BuyCoins ();
			}
			
		}
		
		// Asking for a hint clears the multiplier even when no hint could be shown.
		ResetCombo ();
		
		SoundManager.Instance.SoundClickPlay();
	}
	
	

	/// <summary>
	/// Scans the children of "HiddenObjects" in order. The first child whose 2D collider is
	/// enabled, as set by EnableCollider, is taken as the current target. A pooled hint is placed
	/// over it at z 20 and the button is disabled. If the pool is empty, it returns with hintOn
	/// still false, so Hint charges nothing.
	/// </summary>
	private void HintTheObject(){
		GameObject hiddenObjects = GameObject.Find ("HiddenObjects");
		
		if (hiddenObjects != null) {
			for (int i=0, count = hiddenObjects.transform.childCount; i<count; i++) {
				
				if (hiddenObjects.transform.GetChild (i).collider2D.enabled) {
					
					
					GameObject hint = HintObjectPooler.instance.GetPooledObject ();
					if (hint == null) {
						return;
					}	
					
					hints.hintOn = true;
					hint.transform.position = new Vector3 (hiddenObjects.transform.GetChild (i).transform.position.x,
					                                      hiddenObjects.transform.GetChild (i).transform.position.y, 20f);
					hint.transform.rotation = hiddenObjects.transform.GetChild (i).transform.rotation;
					hint.SetActive (true);
					
					if (hint.activeInHierarchy) {
						DisableBtnHint ();
					}
					
					break;
				}
				
			}
		} else {
			Debug.LogWarning ("hiddenObjects is null: " + hiddenObjects);
		}
		
	}
	
	/// <summary>
	/// Forces the hint off, restores both timers, hides all active "Hint" objects and re-enables
	/// the button whatever the coin balance is.
	/// </summary>
	public void DisableHint(){ 
		hints.hintOn = false;
		hints.hintDisableTime = 1.5f;
		hints.hintInactivityTime = 10f;
		
		GameObject []  hintsArray = GameObject.FindGameObjectsWithTag ("Hint") ;
		
		if (hintsArray != null) {
			
			for (int i = 0; i < hintsArray.Length; i++) {
				hintsArray [i].SetActive (false);
			}
			
			EnableBtnHint ();
			
			
		} else {
			Debug.LogWarning ("hintsArray is null: " + hintsArray);
		}
		
	}
	
	//enable button hint only if the player has coins enough
	private void CheckCoinsForHint(){ //on csart of Level_8 scene
		// Also runs when a hint expires, so the button comes back only once another hint is
		// affordable.
		if (GeneralSettings.coins >= GeneralSettings.coinsForHint) {
			EnableBtnHint ();
		}
	}
	
	private void EnableBtnHint(){
		hints.btnHint.interactable = true;
	}
	
	private void DisableBtnHint(){
		hints.btnHint.interactable = false;
	}
	

	/// <summary>
	/// Behaves like a pause: the flags switch, the timer stops, the game object is hidden, and the
	/// combo and hint are cleared. VideoForCoinsYes and VideoForCoinsNo undo all of this. A
	/// UnityException raised at any step is logged, and the steps after it are skipped.
	/// </summary>
	private void BuyCoins(){
		try {
			menuManager.ShowMenu (menus.videoForCoinsMenu);
			
			Variables.startGame = false;
			
			Variables.pauseOn = true;
			StopAllCoroutines(); // ends the running timer now; the answer starts a new one
			
			if (GeneralSettings.world2CurrentLevel == 4) {
				switch (GeneralSettings.world2GameNumberInLevel [4]) {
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
			} else if (GeneralSettings.world2CurrentLevel == 5) {
				int gameNumberInLevel = GeneralSettings.world2GameNumberInLevel[5];
				switch (gameNumberInLevel) {
					case 1: 
						if(games.gameTA.activeSelf){
							games.gameTA.SetActive (false);	
						}
					break;
				}
			}
			

			ResetCombo ();
			DisableHint ();
			
			SoundManager.Instance.BackgroundMusicStop();
			SoundManager.Instance.BackgroundMenuMusicPlay();
			SoundManager.Instance.SoundClickPlay();
		} catch (UnityException ex) {
			Debug.LogError ("ex.Message: " + ex.Message);
		} 
	}
	
	//this method are call from VideoForCoinsMenu YES button
	public void VideoForCoinsYes(){
		
		BannerAndInterstital.Instance.WatcUnityAdsVideoForCoins ();
		
		
		Variables.startGame = true;
		Variables.pauseOn = false;
		
		
		if (GeneralSettings.world2CurrentLevel == 4) {
			switch (GeneralSettings.world2GameNumberInLevel [4]) {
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
			
		} else if (GeneralSettings.world2CurrentLevel == 5) {
			int gameNumberInLevel = GeneralSettings.world2GameNumberInLevel[5];

			switch (gameNumberInLevel) {
			case 1: 
				if (!games.gameTA.activeSelf) {
					games.gameTA.SetActive (true);
				}
				break;
			}
			StartCoroutine (CountdownTimer ());
		}
		
		SoundManager.Instance.BackgroundMenuMusicStop();
		SoundManager.Instance.BackgroundMusicPlay();
		SoundManager.Instance.SoundClickPlay();
		SoundManager.Instance.SoundClickPlay();
		menuManager.ShowMenu (menus.gamePlayMenu);
	}
	
	//this method are call from VideoForCoinsMenu NO button
	public void VideoForCoinsNo(){
		
		Variables.startGame = true;
		Variables.pauseOn = false;
		
		
		if (GeneralSettings.world2CurrentLevel == 4) {
			switch (GeneralSettings.world2GameNumberInLevel [4]) {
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
			
		} else if (GeneralSettings.world2CurrentLevel == 5) {

			int gameNumberInLevel = GeneralSettings.world2GameNumberInLevel[5];
			
			switch (gameNumberInLevel) {
			case 1: 
				if (!games.gameTA.activeSelf) {
					games.gameTA.SetActive (true);
				}
				break;
			}

			StartCoroutine (CountdownTimer ());
		}
		
		SoundManager.Instance.BackgroundMenuMusicStop();
		SoundManager.Instance.BackgroundMusicPlay();
		SoundManager.Instance.SoundClickPlay();
		SoundManager.Instance.SoundClickPlay();
		menuManager.ShowMenu (menus.gamePlayMenu);
	}
	
	
	//2d
	public string RaycastFunct2D(Vector3 v){
		
		// Converting to Vector2 drops z. A ray with zero direction then tests only the point under
		// the screen position.
		Vector2 worldPoint = Camera.main.ScreenToWorldPoint (v);
		
		RaycastHit2D hit = Physics2D.Raycast (worldPoint, Vector2.zero);
		
		// Example: a click over Object_3's enabled collider returns "Object_3", and a click over
		// empty space returns an empty string.
		if (hit.collider != null) {
			
			return hit.transform.name;
			
		}
		return string.Empty;
	}
	
	
}
