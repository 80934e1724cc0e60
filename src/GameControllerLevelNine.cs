/*
 * Runs one hidden-object level of world 2 in one of two modes chosen from GeneralSettings: a
 * count-up jungle mode or a 30-second countdown mode. Awake resets scores, hint and wrong-answer
 * state, hides the menus, turns on the selected game object and schedules StartGame, which shows
 * the play menu, sets Variables.startGame and starts the matching timer coroutine. While that flag
 * is set, Update runs the hint and wrong-answer timers. Pause, penalty pause and the
 * coins-for-video menu clear the flag and stop coroutines, and each resume path sets it again and
 * starts a new timer. Found items pass through ChangeObjectInList, which refills a slot from
 * hiddenObjectsDictionary and enables the next object's collider, while AddScore, FillCombo and
 * ComboByTime run a multiplier of up to 6x.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using UnityEngine.UI;
using Assets.Scripts.Levels_and_Games.World_2.Level_8;

public class GameControllerLevelNine : MonoBehaviour {

	/// <summary>
	/// Awake dereferences these holders directly (items, bingos, hints, menus, games, menuManager),
	/// so each has to be assigned in the Inspector before the scene starts.
	/// </summary>
	public ScriptsL7 scripts;
	public ItemsL7 items;
	public CombosL7 combos;
	public GamesL7 games;
	public MenusL7 menus;
	public HintL7 hints;
	public BingoL7 bingos;
	public MenuManager menuManager;

	#region GamePlay variables

	//time of gameplay
	private int playTime;
	/// <summary>
	/// minutes and seconds are shared by both timer coroutines; the countdown's zero branch redraws
	/// with whatever minutes value the last decrement left.
	/// </summary>
	private int minutes;
	private int seconds;
	public Text timeText;
	
	//for buttons and text of current obj
	private GameObject item1;
	private GameObject item2;
	private GameObject item3;
	private GameObject item4;
	private Text item1text;
	private Text item2text;
	private Text item3text;
	private Text item4text;
	
	//points sum from collected items
	[HideInInspector]
	public int pointsSum;
	
	//number of hidden objects
	[HideInInspector]
	public int numberOfHiddenObjects;
	
	//list of hidden objects
	[HideInInspector]
	public Dictionary<string, string> hiddenObjectsDictionary;

	//delay before the game starts
	[HideInInspector]
	public float startGameTime;

	//checker for wrong-answers timer
	[HideInInspector]
	public float timerForWrongAnswers;
	/// <summary>
	/// True while the two-second wrong-answer window is open; Update decrements
	/// timerForWrongAnswers only while this is set, and clears it when the window reaches zero.
	/// </summary>
	private bool isWrongAnswer;
	
	//count of wrong answers
	[HideInInspector]
	public int numberOfWrongAnswers;
	
	//timer for countdown level
	private int timeInt;
	/// <summary>
	/// Exposes the countdown's remaining seconds; Awake sets 30 and CountdownTimer decrements it,
	/// so a value written here is what the next tick counts down from, and it survives pauses
	/// because no resume path resets it.
	/// </summary>
	public int TimeInt {
		get {
			return timeInt;
		}
		set {
			timeInt = value;
		}
	}

	//different type of font for latin and russian
	public Font normalFont;	
	public Font russianFont;
	/// <summary>
	/// Records which font ChangeFontForRussian last applied, so each language change walks the Text
	/// objects only once.
	/// </summary>
	public Font currentUsedFont;

	#endregion

	void Awake()
	{
		#region PlayerPrefs for specified level

		// Stores the current level number under world2Level and saves at once, so the value
		// persists even if the scene is left before any other save.
		PlayerPrefs.SetInt ("world2Level", GeneralSettings.world2CurrentLevel);
		PlayerPrefs.Save ();
		print ("game in level " + GeneralSettings.world2CurrentLevel + ": " + GeneralSettings.world2GameNumberInLevel [GeneralSettings.world2CurrentLevel]);

		#endregion
		
		//reset start timer to the default value
		startGameTime = 1.25f;
		
		//count the number and the sum of collected items to zero
		numberOfHiddenObjects = pointsSum = GeneralSettings.world2PointsSum = 0;
		
		//zerofing Menu Items Text
		items.item4text.text = items.item3text.text = items.item2text.text = items.item1text.text = string.Empty;
		
		//count wrong answers for interval and number to zero
		timerForWrongAnswers = 0;
		numberOfWrongAnswers = 0;
		
		//Bingo variables
		bingos.bingoStateHash = Animator.StringToHash ("Base Layer.Bingo2Animation");
		
		//Countdown timer
		timeInt = 30;
		
		//Hints variables
		hints.hintDisableTime = 1.5f;
		// Counted down in seconds by HintBtnInactivity; 10 is also the value every reset path
		// writes back.
		hints.hintInactivityTime = 10;
		// State hashes for the hint Animators; Hint plays lostCoinsState from its start when coins
		// are spent.
		hints.lostCoinsState = Animator.StringToHash ("Base Layer.LoseCoins");
		hints.buyCoinsState = Animator.StringToHash ("Base Layer.BuyHints");
		
		//To set active menus
		menuManager.disabledObjects = new GameObject[5];
		// The same five menus are handed to menuManager.disabledObjects and then each hidden, so
		// no menu shows until StartGame shows the play menu after the start delay.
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

		#region To set active specified game object
		// Only one game object is turned on: in the jungle level the game number 1–6 picks
		// game1–game6, and in the countdown level only game number 1 maps to gameTA; any other
		// number leaves every game inactive. The same branch reappears in WaitForAnimation,
		// ResumeGame, BuyCoins and both VideoForCoins handlers, so adding a game means changing
		// all of them.
		if (GeneralSettings.world2CurrentLevel == (int)Enum.LevelNumber.World_2_Level_8_jungle) {
			switch (GeneralSettings.world2GameNumberInLevel [(int)Enum.LevelNumber.World_2_Level_8_jungle]) {
			case 1:
				if (!(games.game1.activeSelf)) games.game1.SetActive (true);
				break;
			case 2:
				if (!(games.game2.activeSelf)) games.game2.SetActive (true);
				break;
			case 3:
				if (!(games.game3.activeSelf)) games.game3.SetActive (true);
				break;
			case 4:
				if (!(games.game4.activeSelf)) games.game4.SetActive (true);
				break;
			case 5:
				if (!(games.game5.activeSelf)) games.game5.SetActive (true);
				break;
			case 6:
				if (!(games.game6.activeSelf)) games.game6.SetActive (true);
				break;
			}
		} else if (GeneralSettings.world2CurrentLevel == (int)Enum.LevelNumber.World_2_Level_9_Countdown) {
			if (GeneralSettings.world2GameNumberInLevel [(int)Enum.LevelNumber.World_2_Level_9_Countdown] == 1) {
				if (!games.gameTA.activeSelf)
					games.gameTA.SetActive (true);
			}
		}
		#endregion
		

		
		//Start game after startGameTime
		Invoke ("StartGame", startGameTime);
		
		// Only ever enables the hint button when coins cover a hint; with too few coins the button
		// is left as it is.
		CheckCoinsForHint ();
		SoundManager.Instance.BackgroundMenuMusicStop ();
		SoundManager.Instance.BackgroundMusicPlay ();
		ChangeFontForRussian ();
	}


	/// <summary>
	/// Swaps every Text using one font for the other when the saved language changes; Texts using
	/// any third font are never touched. Example: with choosenLanguage "_rus" and currentUsedFont
	/// equal to normalFont, all normalFont Texts become russianFont and currentUsedFont becomes
	/// russianFont, so a second call finds nothing to do.
	/// </summary>
	public void ChangeFontForRussian()
	{
		if (PlayerPrefs.GetString ("choosenLanguage") == "_rus") {
			if (currentUsedFont != russianFont) {
				currentUsedFont = russianFont;
			
				// FindObjectsOfTypeAll also returns inactive objects, so Texts on the hidden menus
				// are switched as well.
				Text[] texts = Resources.FindObjectsOfTypeAll<Text> ();
				foreach (Text text in texts) {
					if (text.font == normalFont) {
						text.font = russianFont;
					}
				}
			}
		} 
		
		// A separate check rather than an else; because of the currentUsedFont guard, Latin fonts
		// are restored only after a switch to Russian has happened.
		if (PlayerPrefs.GetString ("choosenLanguage") != "_rus") {
			if (currentUsedFont == russianFont) {
				currentUsedFont = normalFont;
				Text[] texts = Resources.FindObjectsOfTypeAll<Text> ();
				foreach (Text text in texts) {
					if (text.font == russianFont) {
						text.font = normalFont;
					}
				}
			}
		}
	}

	
	
	/// <summary>
	/// <c>StartGame()</c> starts the game in this level.
	/// </summary>
	private void StartGame()
	{
		menuManager.ShowMenu (menus.gamePlayMenu);
		// From here on, Update runs the hint and wrong-answer timers, and Escape pauses instead of
		// resuming.
		Variables.startGame = true;
		
		//reset combo
		combos.comboFull.fillAmount = 0f; 
		// Clears any combo carried over, so the first find starts again at 2x through FillCombo.
		combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
		
		//start playtimer from 00:00
		playTime = 0;
		seconds = 0;
		minutes = 0;
		// The jungle level counts up from 00:00; the countdown level draws 00:30 at once, because
		// CountdownTimer waits one second before its first redraw.
		if (GeneralSettings.world2CurrentLevel == (int)Enum.LevelNumber.World_2_Level_8_jungle) {
			StartCoroutine (Playtimer ());
		} else if (GeneralSettings.world2CurrentLevel == (int)Enum.LevelNumber.World_2_Level_9_Countdown) {
			timeText.text = string.Format ("{0:00}:{1:00}", minutes, 30);
			StartCoroutine (CountdownTimer ());
		}
	}

	void Update () 
	{
		// Game timers advance only while startGame is set, so they freeze under every pause menu;
		// the Escape check sits outside this block so a paused game can still be resumed.
		if (Variables.startGame) 
		{
			HintBtnInactivity ();
			DisableHintAfterSeconds ();
			// Each WrongAnswer sets the window to 2 s, and when it runs out the count drops back
			// to 0. Example: wrong taps at 0 s, 1.5 s, 3 s, 4 s and 5.5 s each land within 2 s of
			// the previous one, so the count reaches 5 and the penalty pause fires; a 2.5 s gap
			// anywhere would reset the count to 0 first.
			if (isWrongAnswer) {
				timerForWrongAnswers -= Time.deltaTime;	
			} 
			// Also true on every frame with no window open, which keeps the count at 0 between
			// mistakes.
			if (timerForWrongAnswers <= 0) {
				timerForWrongAnswers = 0;
				numberOfWrongAnswers = 0;
				isWrongAnswer = false;
			}
			// Runs after the window update, so a fifth mistake made before the window expires is
			// caught on the next frame.
			PauseGameOnFiveWrongAnswers ();
		}
		
		PauseGameOnBackspace ();

	}

	private void PauseGameOnBackspace()
	{
		// Escape pauses a running game and resumes a paused one; when neither flag is set, it does
		// nothing.
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if(Variables.startGame)
			{
				PauseGame();
			}
			else if(Variables.pauseOn)
			{
				ResumeGame ();
			}
		}
	}
	
	//playtimer counts gameplay time
	private IEnumerator Playtimer()
	{
		// The loop ends once startGame is false. playTime is not reset on resume, so counting
		// continues from where it stopped, but the partial second in progress is lost.
		while(Variables.startGame)
		{
			yield return new WaitForSeconds(1);
			playTime = playTime + 1;
			seconds = playTime % 60;
			// Example: playTime 125 gives 02:05; minutes wrap at 60, so 3600 s shows 00:00.
			minutes = (playTime / 60) % 60;
			timeText.text = string.Format ("{0:00}:{1:00}", minutes, seconds);
		}
	}

	private IEnumerator CountdownTimer()
	{
		while (Variables.startGame) {
			yield return new WaitForSeconds(1);
			if (timeInt > 0)
			{
				// The clock tick plays for the last five seconds and sounds before the decrement:
				// at timeInt 5 it ticks and the display becomes 00:04, and at 1 it ticks and shows
				// 00:00.
				if (timeInt <= 5 && timeInt > 0)
					SoundManager.Instance.ClockPlay();

				timeInt--;
				seconds = timeInt % 60;
				minutes = (timeInt / 60) % 60;
				timeText.text = string.Format ("{0:00}:{1:00}", minutes, seconds);
			} else {
				// At zero the loop keeps running while startGame is true, redrawing 00:00 and
				// replaying the stop and end sounds every second.
				timeText.text = string.Format ("{0:00}:{1:00}", minutes, timeInt);
				SoundManager.Instance.ClockPlayStop();
				SoundManager.Instance.ClockEndPlay();
			}
		}
	}

	/// <summary>
	/// Nudges the player when a hint is affordable but unused. The counter runs down each frame,
	/// and once it drops below 0 the hint button animation and sound play and it resets to 10.
	/// Example: with enough coins and no hint shown, the nudge fires about 10 s after the last
	/// reset. FillCombo, DisableHint and a timed-out hint all push it back to 10.
	/// </summary>
	private void HintBtnInactivity()
	{
		if (hints.hintInactivityTime >= 0 && !(hints.hintOn) && GeneralSettings.coins >= GeneralSettings.coinsForHint) {
			hints.hintInactivityTime -= Time.deltaTime;	
		} else if (!(hints.hintOn) && GeneralSettings.coins >= GeneralSettings.coinsForHint) {
			hints.buttonHintAnimHolder.animation.Play ();
			SoundManager.Instance.SoundHintInactivity();
			hints.hintInactivityTime = 10f;
		} else if (hints.hintOn || GeneralSettings.coins < GeneralSettings.coinsForHint) {
			hints.hintInactivityTime = 10f;
		}
	}

	/// <summary>
	/// A shown hint stays for 1.5 s. Then every active Hint-tagged object is hidden and both hint
	/// timers return to their defaults.
	/// </summary>
	private void DisableHintAfterSeconds()
	{
		if (hints.hintOn) {
			hints.hintDisableTime -= Time.deltaTime;
			if (hints.hintDisableTime <= 0) {
				// Always yields false here, since this branch is reached only with hintOn true.
				hints.hintOn = !hints.hintOn;
				GameObject[] hint = GameObject.FindGameObjectsWithTag ("Hint");
				
				for (int i = 0; i < hint.Length; i++) {
					hint [i].SetActive (false);
				}
				
				hints.hintInactivityTime = 10f;
				hints.hintDisableTime = 1.5f;
				// Re-enables the hint button only if coins still cover a hint; HintTheObject
				// disabled it when the hint appeared.
				CheckCoinsForHint ();
			}
		}
	}

	/// <summary>
	/// Started by PauseGame. It waits at least one frame, then until layer 0 of the given Animator
	/// reaches normalizedTime 1, before hiding the play field. The game therefore stays visible
	/// while the pause menu animates in.
	/// </summary>
	public IEnumerator WaitForAnimation(Animator animator)
	{
		do
		{
			yield return null;
		}
		while (animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 1);


		#region To set inactive specified game object
		if (GeneralSettings.world2CurrentLevel == (int)Enum.LevelNumber.World_2_Level_8_jungle) {
			switch (GeneralSettings.world2GameNumberInLevel [(int)Enum.LevelNumber.World_2_Level_8_jungle]) {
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
		} else if (GeneralSettings.world2CurrentLevel == (int)Enum.LevelNumber.World_2_Level_9_Countdown) {
			if (GeneralSettings.world2GameNumberInLevel [(int)Enum.LevelNumber.World_2_Level_9_Countdown] == 1) {
				games.gameTA.SetActive (false);
			}
		}
		#endregion
		

		// Stops the running timer coroutine at once instead of leaving it to notice startGame on
		// its next tick.
		StopAllCoroutines();

		// Pausing gives up the combo and any hint on screen; DisableHint also re-enables the hint
		// button.
		ResetCombo ();
		DisableHint ();

		SoundManager.Instance.BackgroundMusicStop ();
		SoundManager.Instance.BackgroundMenuMusicPlay ();
		SoundManager.Instance.SoundClickPlay ();
	}
	

	/// <summary>
	/// Clearing startGame at once stops Update's hint and wrong-answer timers and makes Escape
	/// resume; the rest of the freeze waits for the menu animation in WaitForAnimation.
	/// </summary>
	public void PauseGame()
	{
		menuManager.ShowMenu (menus.pauseMenu);
		Variables.startGame = false;
		Variables.pauseOn = true;
		StartCoroutine (WaitForAnimation (menus.pauseMenu.GetComponent<Animator> ()));
		
		// The banner stays up for the whole pause and is hidden again in ResumeGame.
		BannerAndInterstital.Instance.ShowBanner ();
	}
	
	public void ResumeGame()
	{	
		BannerAndInterstital.Instance.HideBanner ();

		menuManager.ShowMenu (menus.gamePlayMenu);
		
		StopAllCoroutines(); // also ends a timer that a pause shorter than its animation left waiting
		// Gameplay flags and the timer are restored only once both pause menus are inactive, so
		// the level stays frozen while they close; the game object below is turned on without
		// waiting.
		StartCoroutine (WaitForPauseMenuToClose ());
		#region To set active specified game object
		if (GeneralSettings.world2CurrentLevel == (int)Enum.LevelNumber.World_2_Level_8_jungle) {
			switch (GeneralSettings.world2GameNumberInLevel [(int)Enum.LevelNumber.World_2_Level_8_jungle]) {
			case 1:
				if (!(games.game1.activeSelf)) games.game1.SetActive (true);
				break;
			case 2:
				if (!(games.game2.activeSelf)) games.game2.SetActive (true);
				break;
			case 3:
				if (!(games.game3.activeSelf)) games.game3.SetActive (true);
				break;
			case 4:
				if (!(games.game4.activeSelf)) games.game4.SetActive (true);
				break;
			case 5:
				if (!(games.game5.activeSelf)) games.game5.SetActive (true);
				break;
			case 6:
				if (!(games.game6.activeSelf)) games.game6.SetActive (true);
				break;
			}
		} else if (GeneralSettings.world2CurrentLevel == (int)Enum.LevelNumber.World_2_Level_9_Countdown) {
			if (GeneralSettings.world2GameNumberInLevel [(int)Enum.LevelNumber.World_2_Level_9_Countdown] == 1) {
				if (!games.gameTA.activeSelf)
					games.gameTA.SetActive (true);
			}
		}
		#endregion
		

		SoundManager.Instance.BackgroundMenuMusicStop ();
		SoundManager.Instance.BackgroundMusicPlay ();
		SoundManager.Instance.SoundClickPlay ();
	}
	
	private IEnumerator WaitForPauseMenuToClose()
	{
		do
		{
			yield return null;
		}
		while (menus.pauseMenu.activeSelf || menus.penaltyPauseMenu.activeSelf);
		
		// startGame has to be true before a timer starts, since both timer loops exit at once
		// while it is false.
		Variables.startGame = true;
		Variables.pauseOn = false;
		
		if (GeneralSettings.world2CurrentLevel == (int)Enum.LevelNumber.World_2_Level_8_jungle) {
			StartCoroutine (Playtimer ());
		} else if (GeneralSettings.world2CurrentLevel == (int)Enum.LevelNumber.World_2_Level_9_Countdown) {
			StartCoroutine (CountdownTimer ());
		}
	}

	/// <summary>
	/// Called with a found item's value. The first slot whose text equals it is refilled, so if two
	/// slots showed the same text only the upper one changes, and a value shown in no slot changes
	/// nothing.
	/// </summary>
	public void ChangeObjectInList(string key, string value)
	{
		// change the hidden object in the list of objects 
		if (items.item1text.text.Equals(value))
		{
			SetAndRemoveText (items.item1text, items.item1AnimHolder);
		}
		else if (items.item2text.text.Equals(value)) 
		{
			SetAndRemoveText (items.item2text, items.item2AnimHolder);
		}
		else if (items.item3text.text.Equals(value)) 
		{
			SetAndRemoveText (items.item3text, items.item3AnimHolder);
		}
		else if (items.item4text.text.Equals(value)) 
		{
			SetAndRemoveText (items.item4text, items.item4AnimHolder);
		}
	}

	/// <summary>
	/// Puts the dictionary's first value into the slot, then calls EnableCollider, which enables
	/// the collider for that same first entry and removes it; this order keeps the shown text and
	/// the clickable object in step. Example: with "Key" as the first key and "Dog" next, the slot
	/// shows the value stored under "Key", Object_9's collider is enabled and only the "Dog" entry
	/// remains. With an empty dictionary, the slot is cleared instead.
	/// </summary>
	private void SetAndRemoveText(Text itemText, GameObject itemAnimationHolder)
	{
		//if list is not empty - activate item animation to get the new item
		//else only activate disappear animation
		if (hiddenObjectsDictionary.Count > 0) {
			itemText.text = hiddenObjectsDictionary.First().Value;
			itemAnimationHolder.animation.Play ("ItemsAnimation");
		} else {
			itemText.text = string.Empty;
			itemAnimationHolder.animation.Play ("ItemsDisapearAnimation");
		}
		
		EnableCollider ();
	}
	
	/// <summary>
	/// Enables the 2D collider of the object mapped to the first dictionary key and removes that
	/// entry, so each call moves one item from the pending list into play. A key missing from the
	/// switch enables nothing but is still removed. Does nothing on an empty dictionary.
	/// </summary>
	public void EnableCollider()
	{
		#region Dictionary<string, string> hiddenObjectsDictionary;
//		0		Pine Cones				  - Object_1
//		1		Mushrooms				  - Object_2
//		2		Teddy Bear				  - Object_3
//		3		Pearl					  - Object_4
//		4		Hot Dog					  - Object_5
//		5		Clown					  - Object_6
//		6		Harlequin				  - Object_7
//		7		White Umbrella			  - Object_8
//		8		Key						  - Object_9
//		9		Bunny					  - Object_10
//		10		Binoculars				  - Object_11
//		11		Bottle					  - Object_12
//		12		Shoe					  - Object_13
//		13		Globe					  - Object_14
//		14		Books					  - Object_15
//		15		Crow					  - Object_16
//		16		Antlers					  - Object_17
//		17		Pears					  - Object_18
//		18		Mask					  - Object_19
//		19		Tractor					  - Object_20
//		20		Spyglass				  - Object_21
//		21		Sheep					  - Object_22
//		22		French Fries			  - Object_23
//		23		Angel					  - Object_24
//		24		Giraffe					  - Object_25
//		25		Pancakes				  - Object_26
//		26		Cocktail				  - Object_27
//		27		Guitar					  - Object_28
//		28		Ballet Dancer			  - Object_29
//		29		Grapes					  - Object_30
//		30		Helmet					  - Object_31
//		31		Microscope				  - Object_32
//		32		Firelock				  - Object_33
//		33		Hand Fan				  - Object_34
//		34		Chinese Doll			  - Object_35
//		35		Lipstick				  - Object_36
//		36		Sunflowers				  - Object_37
//		37		Ship					  - Object_38
//		38		Dog						  - Object_39
//		39		Watering Can			  - Object_40
//		40		Yellow Rose				  - Object_41
//		41		Pineapple				  - Object_42
		#endregion
		
		if (hiddenObjectsDictionary.Count > 0) {

			// Object numbers follow the table above: the key at index N−1 maps to Object_N, so
			// "Pearl" at index 3 maps to Object_4. GameObject.Find matches only active objects.
			switch (hiddenObjectsDictionary.First().Key) {
			case "Pine Cones":		GameObject.Find ("Object_1").collider2D.enabled = true;
				break;
			case "Mushrooms":		GameObject.Find ("Object_2").collider2D.enabled = true;
				break;
			case "Teddy Bear":		GameObject.Find ("Object_3").collider2D.enabled = true;
				break;
			case "Pearl":			GameObject.Find ("Object_4").collider2D.enabled = true;
				break;
			case "Hot Dog":			GameObject.Find ("Object_5").collider2D.enabled = true;
				break;
			case "Clown": 			GameObject.Find ("Object_6").collider2D.enabled = true;
				break;
			case "Harlequin":		GameObject.Find ("Object_7").collider2D.enabled = true;
				break;
			case "White Umbrella":	GameObject.Find ("Object_8").collider2D.enabled = true;
				break;
			case "Key":				GameObject.Find ("Object_9").collider2D.enabled = true;
				break;
			case "Bunny":			GameObject.Find ("Object_10").collider2D.enabled = true;
				break;
			case "Binoculars": 		GameObject.Find ("Object_11").collider2D.enabled = true;
				break;
			case "Bottle": 			GameObject.Find ("Object_12").collider2D.enabled = true;
				break;
			case "Shoe": 			GameObject.Find ("Object_13").collider2D.enabled = true;
				break;
			case "Globe": 			GameObject.Find ("Object_14").collider2D.enabled = true;
				break;
			case "Books": 			GameObject.Find ("Object_15").collider2D.enabled = true;
				break;
			case "Crow": 			GameObject.Find ("Object_16").collider2D.enabled = true;
				break;
			case "Antlers": 		GameObject.Find ("Object_17").collider2D.enabled = true;
				break;
			case "Pears": 			GameObject.Find ("Object_18").collider2D.enabled = true;
				break;
			case "Mask": 			GameObject.Find ("Object_19").collider2D.enabled = true;
				break;
			case "Tractor": 		GameObject.Find ("Object_20").collider2D.enabled = true;
				break;
			case "Spyglass": 		GameObject.Find ("Object_21").collider2D.enabled = true;
				break;
			case "Sheep": 			GameObject.Find ("Object_22").collider2D.enabled = true;
				break;
			case "French Fries": 	GameObject.Find ("Object_23").collider2D.enabled = true;
				break;
			case "Angel": 			GameObject.Find ("Object_24").collider2D.enabled = true;
				break;
			case "Giraffe": 		GameObject.Find ("Object_25").collider2D.enabled = true;
				break;
			case "Pancakes": 		GameObject.Find ("Object_26").collider2D.enabled = true;
				break;
			case "Cocktail": 		GameObject.Find ("Object_27").collider2D.enabled = true;
				break;
			case "Guitar": 			GameObject.Find ("Object_28").collider2D.enabled = true;
				break;
			case "Ballet Dancer": 	GameObject.Find ("Object_29").collider2D.enabled = true;
				break;
			case "Grapes": 			GameObject.Find ("Object_30").collider2D.enabled = true;
				break;
			case "Helmet": 			GameObject.Find ("Object_31").collider2D.enabled = true;
				break;
			case "Microscope": 		GameObject.Find ("Object_32").collider2D.enabled = true;
				break;
			case "Firelock": 		GameObject.Find ("Object_33").collider2D.enabled = true;
				break;
			case "Hand Fan": 		GameObject.Find ("Object_34").collider2D.enabled = true;
				break;
			case "Chinese Doll": 	GameObject.Find ("Object_35").collider2D.enabled = true;
				break;
			case "Lipstick": 		GameObject.Find ("Object_36").collider2D.enabled = true;
				break;
			case "Sunflowers": 		GameObject.Find ("Object_37").collider2D.enabled = true;
				break;
			case "Ship":			GameObject.Find ("Object_38").collider2D.enabled = true;
				break;
			case "Dog": 			GameObject.Find ("Object_39").collider2D.enabled = true;
				break;
			case "Watering Can": 	GameObject.Find ("Object_40").collider2D.enabled = true;
				break;
			case "Yellow Rose": 	GameObject.Find ("Object_41").collider2D.enabled = true;
				break;
			case "Pineapple": 		GameObject.Find ("Object_42").collider2D.enabled = true;
				break;
			}
			
			// Runs after the switch has read First().Key, so the entry just enabled is the one
			// taken out.
			hiddenObjectsDictionary.Remove (hiddenObjectsDictionary.First().Key);
		}
	}

	/// <summary>
	/// The multiplier comes from the first set flag, checked from 2x up to 6x, or is 1 when none is
	/// set. Example: combo4x with 15 points per object adds 60.
	/// </summary>
	public void AddScore(int pointsPerObject)
	{
		if (combos.combo2x)
		{
			pointsSum = pointsSum + 2 * pointsPerObject;
		}
		else if (combos.combo3x) 
		{
			pointsSum = pointsSum + 3 * pointsPerObject;
		}
		else if (combos.combo4x) 
		{
			pointsSum = pointsSum + 4 * pointsPerObject;
		}
		else if (combos.combo5x) 
		{
			pointsSum = pointsSum + 5 * pointsPerObject;
		}
		else if (combos.combo6x) 
		{
			pointsSum = pointsSum + 6 * pointsPerObject;
		}
		else 
		{
			pointsSum = pointsSum + 1 * pointsPerObject;
		}
		// Mirrors the running total into GeneralSettings, which Awake zeroed, so code outside this
		// class reads the same score.
		GeneralSettings.world2PointsSum = pointsSum;

	}
	
	/// <summary>
	/// Moves the multiplier up one step per find while the bar is partly drained, and refills the
	/// bar. Example: the first find at fill 0 sets 2x with a full bar; ComboByTime drains 1/3 per
	/// second, so a find 1 s later (fill about 0.67) moves to 3x, and so on up to 6x, where further
	/// finds only refill. A find with the bar at exactly 1 matches no branch, and no step is taken
	/// while numberOfHiddenObjects is 0.
	/// </summary>
	public void FillCombo()
	{
		if (numberOfHiddenObjects > 0) {
			if (combos.comboFull.fillAmount == 0) 
			{
				combos.comboFull.fillAmount = 1;
				combos.combo2x = true;
			} 
			else if (combos.comboFull.fillAmount < 1 && combos.combo2x) 
			{
				combos.comboFull.fillAmount = 1;
				combos.combo2x = false;
				combos.combo3x = true;
			}
			else if (combos.comboFull.fillAmount < 1 && combos.combo3x) 
			{
				combos.comboFull.fillAmount = 1;
				combos.combo2x = combos.combo3x = false;
				combos.combo4x = true;
			}
			else if (combos.comboFull.fillAmount < 1 && combos.combo4x) 
			{
				combos.comboFull.fillAmount = 1;
				combos.combo2x = combos.combo3x = combos.combo4x =  false;
				combos.combo5x = true;
			}
			else if (combos.comboFull.fillAmount < 1 && combos.combo5x) 
			{
				combos.comboFull.fillAmount = 1;
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
				combos.combo6x = true;
			}
			else if (combos.comboFull.fillAmount < 1 && combos.combo6x) 
			{
				combos.comboFull.fillAmount = 1;
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
				combos.combo6x = true;
			}
		}
		// The sound and the hint-nudge reset happen on every call, even when no step was taken.
		SoundManager.Instance.SoundCorrectPlay ();
		hints.hintInactivityTime = 10f;
	}

	/// <summary>
	/// Drains the bar by deltaTime/3 on each call, so if it is called once per frame a full bar
	/// lasts 3 seconds; once it reaches 0, every multiplier flag is cleared.
	/// </summary>
	public void ComboByTime()
	{
		if (combos.combo2x)
		{
			combos.comboFull.fillAmount -= 1f/3f * Time.deltaTime;
			if(combos.comboFull.fillAmount <= 0)
			{
				combos.combo2x = combos.combo3x = combos.combo4x =  combos.combo5x = combos.combo6x = false;
			}
		} 
		else if (combos.combo3x)
		{
			combos.combo2x = false;
			combos.comboFull.fillAmount -= 1f/3f * Time.deltaTime;
			if(combos.comboFull.fillAmount <= 0)
			{
				combos.combo2x = combos.combo3x = combos.combo4x =  combos.combo5x = combos.combo6x = false;
			}
		}
		else if (combos.combo4x)
		{
			combos.combo2x = combos.combo3x =  false;
			combos.comboFull.fillAmount -= 1f/3f * Time.deltaTime;
			if(combos.comboFull.fillAmount <= 0)
			{
				combos.combo2x = combos.combo3x = combos.combo4x =  combos.combo5x = combos.combo6x = false;
			}
		}
		else if (combos.combo5x)
		{
			combos.combo2x = combos.combo3x =  combos.combo4x = false;
			combos.comboFull.fillAmount -= 1f/3f * Time.deltaTime;
			if(combos.comboFull.fillAmount <= 0)
			{
				combos.combo2x = combos.combo3x = combos.combo4x =  combos.combo5x = combos.combo6x = false;
			}
		}
		else if (combos.combo6x)
		{
			combos.combo2x = combos.combo3x =  combos.combo4x = combos.combo5x = false;
			combos.comboFull.fillAmount -= 1f/3f * Time.deltaTime;
			if(combos.comboFull.fillAmount <= 0)
			{
				combos.combo2x = combos.combo3x = combos.combo4x =  combos.combo5x = combos.combo6x = false;
			}
		}
		else
		{
			combos.combo2x = combos.combo3x = combos.combo4x =  combos.combo5x = false;
		}
	}

	/// <summary>
	/// Each call restarts the 2 s window and adds one to the count that Update and
	/// PauseGameOnFiveWrongAnswers watch.
	/// </summary>
	public void WrongAnswer()
	{
		// for timer if make a wrong answer
		isWrongAnswer = true;
		timerForWrongAnswers = 2;
		
		if (timerForWrongAnswers >= 0)
			numberOfWrongAnswers++;
		

		// The marker goes at the x,y of the camera ray through the mouse, at z 20, using this
		// controller's rotation.
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		Vector3 cameraRayOrigin = ray.origin;

		GameObject wrongAnswer = WrongAnswerObjectPooler.instance.GetPooledObject();
	
		// If the pool is empty, the tap is still counted and punished, but no marker shows.
		if (wrongAnswer != null) {
			wrongAnswer.transform.position = new Vector3(cameraRayOrigin.x, cameraRayOrigin.y, 20f);
			wrongAnswer.transform.rotation = transform.rotation;
			wrongAnswer.SetActive(true);	
		}
		SoundManager.Instance.SoundWrongPlay ();
		// A mistake also drops the combo and hides any hint shown, which re-enables the hint
		// button.
		ResetCombo ();

		DisableHint ();
	}

	/// <summary>
	/// Clears the count and window and hides every active WrongAnswer-tagged marker; when the count
	/// is already 0 it does nothing, markers included.
	/// </summary>
	public void ResetWrongAnswers()
	{
		if (numberOfWrongAnswers > 0) {
			numberOfWrongAnswers = 0;
			timerForWrongAnswers = 0;
			isWrongAnswer = false;
			
			GameObject[] wrongArray = GameObject.FindGameObjectsWithTag ("WrongAnswer");
			if (wrongArray != null)	{
				for (int i = 0; i < wrongArray.Length; i++) {
					wrongArray [i].SetActive (false);
				}
			}
			else Debug.LogWarning("wrongArray is null: " + wrongArray);
		}
	}

	/// <summary>
	/// Counters are cleared before pausing so the check cannot fire again on the next frame. The
	/// regular pause is started for its freeze and banner, then its menu is swapped for the penalty
	/// menu, and SendMessage("Start") reruns that menu script's Start each time the penalty
	/// triggers.
	/// </summary>
	public void PauseGameOnFiveWrongAnswers()
	{
		if (numberOfWrongAnswers >= 5) {
			numberOfWrongAnswers = 0;
			timerForWrongAnswers = 0;
			isWrongAnswer = false;
			
			
			PauseGame();
			if (menus.pauseMenu.activeSelf) {
				menus.pauseMenu.SetActive(false);
			}
			menuManager.ShowMenu(menus.penaltyPauseMenu);
			scripts.penaltyPauseMenuScript.SendMessage ("Start");
		}
	}
	
	/// <summary>
	/// Empties the bar and clears every multiplier, so the next find starts again at 2x.
	/// </summary>
	public void ResetCombo()
	{
		combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
		combos.comboFull.fillAmount = 0;
	}
	
	/// <summary>
	/// With a hint already on screen nothing is bought, but the combo is still reset and the click
	/// sound plays.
	/// </summary>
	public void Hint()
	{
		if(!hints.hintOn)
		{
			// The coins are taken and saved once the hint is shown. If no collider is enabled or
			// the pool is empty, nothing is paid.
			if (GeneralSettings.coins >= GeneralSettings.coinsForHint)
			{
				HintTheObject();
				
				if (hints.hintOn)
				{
					GeneralSettings.coins -= GeneralSettings.coinsForHint;
					PlayerPrefs.SetInt("coins", GeneralSettings.coins);
					PlayerPrefs.Save();
					
					hints.lostCoinsAnimator.Play(hints.lostCoinsState, -1, 0f);
				}
			}
			else
			{
				// With too few coins, the coins-for-video menu opens instead.
				Debug.LogWarning("coins<: ");
				BuyCoins();
			}
		}
		ResetCombo ();
		SoundManager.Instance.SoundClickPlay ();
	}

	/// <summary>
	/// Points the hint at the first child of HiddenObjects, in hierarchy order, whose collider is
	/// enabled. hintOn is set only after a pooled hint is obtained, and Hint checks it before
	/// charging, so if no child is enabled or the pool is empty nothing is paid.
	/// </summary>
	private void HintTheObject()
	{
		GameObject hiddenObjects = GameObject.Find ("HiddenObjects");
		int childCount;
		
		if (hiddenObjects != null) {
			childCount = hiddenObjects.transform.childCount;
			for (int i = 0; i < childCount; i++) {
				if (hiddenObjects.transform.GetChild(i).collider2D.enabled == true) {
					GameObject hint = HintObjectPooler.instance.GetPooledObject ();
					
					if (hint == null) {return;}
					hints.hintOn = true;
					
					// Placed at the object's x,y at z 20, the same depth as the wrong-answer
					// marker.
					hint.transform.position = new Vector3(hiddenObjects.transform.GetChild (i).transform.position.x, hiddenObjects.transform.GetChild (i).transform.position.y, 20f);
					hint.transform.rotation = hiddenObjects.transform.GetChild (i).transform.rotation;
					hint.SetActive (true);
					// The button is disabled only once the hint is active in the hierarchy;
					// DisableHintAfterSeconds or DisableHint turns it back on.
					if (hint.activeInHierarchy) {
						DisableBtnHint ();
					}
					break;
				}
			}				
		} else Debug.LogWarning ("hiddenObjects is null: " + hiddenObjects);
	}
	
	/// <summary>
	/// Unlike the timed path in DisableHintAfterSeconds, this re-enables the hint button without
	/// checking coins.
	/// </summary>
	public void DisableHint()
	{
		hints.hintOn = false;
		hints.hintDisableTime = 1.5f;
		hints.hintInactivityTime = 10f;
		GameObject[] hintArray = GameObject.FindGameObjectsWithTag ("Hint");
		
		if (hintArray != null) {
			for (int i = 0; i < hintArray.Length; i++) {
				hintArray [i].SetActive (false);
			}
			EnableBtnHint ();
		}
		else Debug.LogWarning("hintsArray is null: " + hintArray);
	}
	
	private void CheckCoinsForHint()
	{
		if (GeneralSettings.coins >= GeneralSettings.coinsForHint) {
			EnableBtnHint ();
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
		try {
			// This is the same freeze as a pause, without the wait for an animation.
			menuManager.ShowMenu (menus.videoForCoinsMenu);
			Variables.startGame = false;
			Variables.pauseOn = true;
			StopAllCoroutines(); // ends the running timer now; the answer starts a new one

			#region To set inactive specified game object
			// Same game-selection rule as Awake, here hiding the active game while the menu is up.
			if (GeneralSettings.world2CurrentLevel == (int)Enum.LevelNumber.World_2_Level_8_jungle) {
				switch (GeneralSettings.world2GameNumberInLevel [(int)Enum.LevelNumber.World_2_Level_8_jungle]) {
				case 1:
					if (games.game1.activeSelf) games.game1.SetActive (false);
					break;
				case 2:
					if (games.game2.activeSelf) games.game2.SetActive (false);
					break;
				case 3:
					if (games.game3.activeSelf) games.game3.SetActive (false);
					break;
				case 4:
					if (games.game4.activeSelf) games.game4.SetActive (false);
					break;
				case 5:
					if (games.game5.activeSelf) games.game5.SetActive (false);
					break;
				case 6:
					if (games.game6.activeSelf) games.game6.SetActive (false);
					break;
				}
			} else if (GeneralSettings.world2CurrentLevel == (int)Enum.LevelNumber.World_2_Level_9_Countdown) {
				if (GeneralSettings.world2GameNumberInLevel [(int)Enum.LevelNumber.World_2_Level_9_Countdown] == 1) {
					if (games.gameTA.activeSelf) 
						games.gameTA.SetActive (false);
				}
			}
			#endregion
			

			
			// Combo and hint are dropped as in WaitForAnimation.
			ResetCombo ();
			DisableHint ();
			
			SoundManager.Instance.BackgroundMusicStop ();
			SoundManager.Instance.BackgroundMenuMusicPlay ();
			SoundManager.Instance.SoundClickPlay ();
		} catch (UnityEngine.UnityException ex) {
			Debug.LogError ("ex.Message: " + ex.Message);
		}
	}


	/// <summary>
	/// Starts the ad and resumes play in the same call, without waiting for the ad to end; the
	/// timer restarts from the stored playTime or timeInt.
	/// </summary>
	public void VideoForCoinsYes ()
	{
		BannerAndInterstital.Instance.WatcUnityAdsVideoForCoins();
		Variables.startGame = true;
		Variables.pauseOn = false;
		
		if (GeneralSettings.world2CurrentLevel == (int)Enum.LevelNumber.World_2_Level_8_jungle) {
			switch (GeneralSettings.world2GameNumberInLevel [(int)Enum.LevelNumber.World_2_Level_8_jungle]) {
			case 1:
				if (!(games.game1.activeSelf)) games.game1.SetActive (true);
				break;
			case 2:
				if (!(games.game2.activeSelf)) games.game2.SetActive (true);
				break;
			case 3:
				if (!(games.game3.activeSelf)) games.game3.SetActive (true);
				break;
			case 4:
				if (!(games.game4.activeSelf)) games.game4.SetActive (true);
				break;
			case 5:
				if (!(games.game5.activeSelf)) games.game5.SetActive (true);
				break;
			case 6:
				if (!(games.game6.activeSelf)) games.game6.SetActive (true);
				break;
			}
			StartCoroutine (Playtimer ());
		} else if (GeneralSettings.world2CurrentLevel == (int)Enum.LevelNumber.World_2_Level_9_Countdown) {
			if (GeneralSettings.world2GameNumberInLevel [(int)Enum.LevelNumber.World_2_Level_9_Countdown] == 1) {
				if (!games.gameTA.activeSelf)
					games.gameTA.SetActive (true);
			}
			
			StartCoroutine (CountdownTimer ());
		}

		SoundManager.Instance.BackgroundMenuMusicStop ();
		SoundManager.Instance.BackgroundMusicPlay ();
		SoundManager.Instance.SoundClickPlay ();
		SoundManager.Instance.SoundClickPlay ();
		menuManager.ShowMenu (menus.gamePlayMenu);
	}
	
	/// <summary>
	/// Same restore as VideoForCoinsYes, without the ad.
	/// </summary>
	public void VideoForCoinsNo ()
	{
		Variables.startGame = true;
		Variables.pauseOn = false;
		
		
		if (GeneralSettings.world2CurrentLevel == (int)Enum.LevelNumber.World_2_Level_8_jungle) {
			switch (GeneralSettings.world2GameNumberInLevel [(int)Enum.LevelNumber.World_2_Level_8_jungle]) {
			case 1:
				if (!(games.game1.activeSelf)) games.game1.SetActive (true);
				break;
			case 2:
				if (!(games.game2.activeSelf)) games.game2.SetActive (true);
				break;
			case 3:
				if (!(games.game3.activeSelf)) games.game3.SetActive (true);
				break;
			case 4:
				if (!(games.game4.activeSelf)) games.game4.SetActive (true);
				break;
			case 5:
				if (!(games.game5.activeSelf)) games.game5.SetActive (true);
				break;
			case 6:
				if (!(games.game6.activeSelf)) games.game6.SetActive (true);
				break;
			}
			StartCoroutine (Playtimer ());
		} else if (GeneralSettings.world2CurrentLevel == (int)Enum.LevelNumber.World_2_Level_9_Countdown) {
			if (GeneralSettings.world2GameNumberInLevel [(int)Enum.LevelNumber.World_2_Level_9_Countdown] == 1) {
				if (!games.gameTA.activeSelf)
					games.gameTA.SetActive (true);
			}
			
			StartCoroutine (CountdownTimer ());
		}

		SoundManager.Instance.BackgroundMenuMusicStop ();
		SoundManager.Instance.BackgroundMusicPlay ();
		SoundManager.Instance.SoundClickPlay ();
		SoundManager.Instance.SoundClickPlay ();
		menuManager.ShowMenu (menus.gamePlayMenu);
	}


	/// <summary>
	/// Converts a screen position to world space and casts a zero-length 2D ray, which reports the
	/// collider under that point. Returns the hit object's name, or an empty string on a miss.
	/// Disabled colliders are not hit, so objects whose collider EnableCollider has not yet turned
	/// on read as misses.
	/// </summary>
	public string RaycastFunct2D(Vector3 v)
	{
		Vector2 worldPoint = Camera.main.ScreenToWorldPoint (v);
		RaycastHit2D hit2d = Physics2D.Raycast (worldPoint, Vector2.zero);
		
		if (hit2d.collider != null) {
			return hit2d.transform.name;
		}
		return string.Empty;
	}

}
