/*
 * Runs one hidden-object round of level four, and it acts only while the saved game number for
 * that level is 6. Start gives each of 32 scene objects a translated word and schedules StartGame.
 * StartGame builds the controller's shared name-to-word dictionary, shuffles it, keeps 12 entries
 * and labels the first four menu items. Each frame Update polls taps through FindHiddenObjects,
 * which counts finds on the controller, and then Win ends the round once 12 are found, saving
 * coins and points and scheduling the high-score menu. Variables.startGame gates the whole
 * per-frame loop.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;


public class LevelFourGameSix : MonoBehaviour {
	
	public GameControllerLevelFour gameController;
	public GameObject[] hiddenObjectsInThisGame;

	/// <summary>
	/// Shuffled hidden-object names; after StartGame it holds only the 12 names that stay in play,
	/// and its first four feed the menu texts.
	/// </summary>
	private List <string> keys;
	/// <summary>
	/// Name and translated word of the most recently found object, handed to ChangeObjectInList.
	/// </summary>
	private string key;
	private string value;
	private int pointsPerObject;
	
	/// <summary>
	/// Reused by SetBingo to read the bingo animator's current state on layer 0.
	/// </summary>
	AnimatorStateInfo stateInfo;
	
	/// <summary>
	/// Needs at least 32 entries in hiddenObjectsInThisGame, each with a HiddenObject component, or
	/// the indexing below throws; the index-to-word pairing is fixed, so reordering the array in
	/// the scene changes which object carries which word.
	/// </summary>
	void Start(){
		key = value = string.Empty;
		pointsPerObject = GeneralSettings.POINTS_PER_OBJECT;
		
		hiddenObjectsInThisGame[0].GetComponent<HiddenObject>().translatedWord = LanguageManager.whiteRoses;
		hiddenObjectsInThisGame[1].GetComponent<HiddenObject>().translatedWord = LanguageManager.mask;
		hiddenObjectsInThisGame[2].GetComponent<HiddenObject>().translatedWord = LanguageManager.comb;
		hiddenObjectsInThisGame[3].GetComponent<HiddenObject>().translatedWord = LanguageManager.anchor;
		hiddenObjectsInThisGame[4].GetComponent<HiddenObject>().translatedWord = LanguageManager.clock;
		hiddenObjectsInThisGame[5].GetComponent<HiddenObject>().translatedWord = LanguageManager.key;
		hiddenObjectsInThisGame[6].GetComponent<HiddenObject>().translatedWord = LanguageManager.shovel;
		hiddenObjectsInThisGame[7].GetComponent<HiddenObject>().translatedWord = LanguageManager.faucet;
		hiddenObjectsInThisGame[8].GetComponent<HiddenObject>().translatedWord = LanguageManager.wreath;
		hiddenObjectsInThisGame[9].GetComponent<HiddenObject>().translatedWord = LanguageManager.nest;
		hiddenObjectsInThisGame[10].GetComponent<HiddenObject>().translatedWord = LanguageManager.bell;
		hiddenObjectsInThisGame[11].GetComponent<HiddenObject>().translatedWord = LanguageManager.target;
		hiddenObjectsInThisGame[12].GetComponent<HiddenObject>().translatedWord = LanguageManager.lobster;
		hiddenObjectsInThisGame[13].GetComponent<HiddenObject>().translatedWord = LanguageManager.handGrenade;
		hiddenObjectsInThisGame[14].GetComponent<HiddenObject>().translatedWord = LanguageManager.cigar;
		hiddenObjectsInThisGame[15].GetComponent<HiddenObject>().translatedWord = LanguageManager.coins;
		hiddenObjectsInThisGame[16].GetComponent<HiddenObject>().translatedWord = LanguageManager.spyglass;
		hiddenObjectsInThisGame[17].GetComponent<HiddenObject>().translatedWord = LanguageManager.heart;
		hiddenObjectsInThisGame[18].GetComponent<HiddenObject>().translatedWord = LanguageManager.record;
		hiddenObjectsInThisGame[19].GetComponent<HiddenObject>().translatedWord = LanguageManager.angels;
		hiddenObjectsInThisGame[20].GetComponent<HiddenObject>().translatedWord = LanguageManager.cocktail;
		hiddenObjectsInThisGame[21].GetComponent<HiddenObject>().translatedWord = LanguageManager.drum;
		hiddenObjectsInThisGame[22].GetComponent<HiddenObject>().translatedWord = LanguageManager.firelock;
		hiddenObjectsInThisGame[23].GetComponent<HiddenObject>().translatedWord = LanguageManager.rope;
		hiddenObjectsInThisGame[24].GetComponent<HiddenObject>().translatedWord = LanguageManager.car;
		hiddenObjectsInThisGame[25].GetComponent<HiddenObject>().translatedWord = LanguageManager.billiardBall;
		hiddenObjectsInThisGame[26].GetComponent<HiddenObject>().translatedWord = LanguageManager.book;
		hiddenObjectsInThisGame[27].GetComponent<HiddenObject>().translatedWord = LanguageManager.saber;
		hiddenObjectsInThisGame[28].GetComponent<HiddenObject>().translatedWord = LanguageManager.bread;
		hiddenObjectsInThisGame[29].GetComponent<HiddenObject>().translatedWord = LanguageManager.backpack;
		hiddenObjectsInThisGame[30].GetComponent<HiddenObject>().translatedWord = LanguageManager.butterfly;
		hiddenObjectsInThisGame[31].GetComponent<HiddenObject>().translatedWord = LanguageManager.chineseDoll;
		
		// StartGame is found by its name string, so renaming the method silently stops the round
		// from starting; the delay comes from the controller.
		Invoke("StartGame", gameController.startGameTime);	
	}
	
	void StartGame() {
		// Slot 5 holds this level's game number; with any value other than 6 nothing here runs,
		// and startGame and the controller's dictionary are left as they were.
		if(GeneralSettings.gameNumberInLevel[5] == 6 ){
			Variables.startGame = true;

			// Every collider starts disabled, so nothing can be tapped until the controller
			// enables colliders through EnableCollider.
			for(int i = 0; i < hiddenObjectsInThisGame.Length; i++){
			
				hiddenObjectsInThisGame[i].collider2D.enabled = false;
						
			}
			
			gameController.hiddenObjectsDictionary = new Dictionary<string, string>( hiddenObjectsInThisGame.Length );

			// Dictionary.Add throws if two objects share a hiddenObjectName, so those names must
			// be unique across the array.
			for (int i = 0; i < hiddenObjectsInThisGame.Length; i++) {
				
				gameController.hiddenObjectsDictionary.Add(hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().hiddenObjectName, hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().translatedWord);
			
			}
			
			gameController.hiddenObjectsDictionary = Randomness.ShuffleStringsDictionary(gameController.hiddenObjectsDictionary);
			
			// Keys are copied after the shuffle, and their enumeration order decides which 12
			// objects stay in play.
			keys = new List <string> (gameController.hiddenObjectsDictionary.Keys);
			
			//Remove all entries of the list of keys of the dictionary from index 12 to the end
			for(int i = keys.Count - 1; i >= 12; i--){
				
				// Walking backwards removes from the end without shifting earlier indices: with 32
				// keys, i runs from 31 down to 12, dropping 20 names and leaving indices 0 to 11;
				// with 12 or fewer keys nothing is removed.
				keys.RemoveAt(i);
				
			}
			
			//Remove the dictionary entries with the keys that don't exist in the shortened list of keys
			List <string> differenceList = gameController.hiddenObjectsDictionary.Keys.Except(keys).ToList();
			
			// differenceList holds the dropped names as a separate list, because removing from the
			// dictionary while enumerating its Keys would throw.
			foreach(string diff in differenceList){
				
				gameController.hiddenObjectsDictionary.Remove(diff);	
				
			}
			
			//Set the texts to the items in the menu for clicking
			gameController.items.item1text.text = gameController.hiddenObjectsDictionary[keys[0]];
			// keys[0] to keys[3] are among the kept names, so each lookup finds an entry; the
			// labels show translated words, not object names.
			gameController.items.item2text.text = gameController.hiddenObjectsDictionary[keys[1]];
			gameController.items.item3text.text = gameController.hiddenObjectsDictionary[keys[2]];
			gameController.items.item4text.text = gameController.hiddenObjectsDictionary[keys[3]];
			
			for (int i = 0; i < GeneralSettings.NUMBER_OF_ITEMS; i++ ) {
				
				// Called once per NUMBER_OF_ITEMS, with no argument.
				gameController.EnableCollider();
				
			}
		}
	}
	
	void Update(){
		// FindHiddenObjects runs before Win, so a find made this frame is counted in the same
		// frame's win check.
		if (Variables.startGame == true){
			FindHiddenObjects();
			Win();		
		}	
	}
	
	void Win(){
		if(GeneralSettings.gameNumberInLevel[5] == 6){
			// 12 matches the entries kept in StartGame; clearing startGame stops Update from
			// calling Win again, so the rewards below are granted once.
			if(gameController.numberOfHiddenObjects == 12){
				Variables.startGame = false;
				Invoke("CallFinishLevelHolder", 1.1f);
										
							
				// The game number stays at 6, so 6 is the value saved under levelFourGameNumber.
				GeneralSettings.gameNumberInLevel[5] = 6;
			
				// Coins and points are added to the running totals first, then written to
				// PlayerPrefs and flushed with Save.
				GeneralSettings.coins += GeneralSettings.coinsAddedOnEndOfLevel;
				GeneralSettings.points[5] += gameController.pointsSum;
		
				PlayerPrefs.SetInt("levelFourGameNumber", GeneralSettings.gameNumberInLevel[5]);
				PlayerPrefs.SetInt("coins", GeneralSettings.coins);		
				PlayerPrefs.SetInt("pointsInLevelFour", GeneralSettings.points[5]);	
				PlayerPrefs.Save();					
					
			}	
		}
	}
	
	/// <summary>
	/// Runs 1.1 seconds after the win: resets the combo, shows the high-score menu and deactivates
	/// this game's object; DontRequireReceiver stops an error from being logged if the receiver has
	/// no method of that name.
	/// </summary>
	void CallFinishLevelHolder(){
		
		gameController.ResetCombo();
		gameController.menuManager.ShowMenu(gameController.menus.highScoreMenu);
		gameObject.SetActive(false);
		gameController.scripts.highScoreScript.SendMessage("FinishHolderInHighScoreMenu", SendMessageOptions.DontRequireReceiver);
	}
		
	void FindHiddenObjects() {
			
		if(GeneralSettings.gameNumberInLevel[5] == 6){
		
			// The raycast runs every frame from the mouse position, before any touch check; its
			// string is compared below either as an object name or against a few reserved names.
			string result = gameController.RaycastFunct2D(Input.mousePosition);
		
			if(Input.touchCount == 1){	
				
				// Only a single touch that ends or is canceled counts as a tap, and only while the
				// zoomed image isn't moving or zooming, so pans and pinches aren't read as
				// guesses.
				if(Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled){
					
					if (!Variables.isMovingZoomedImage && !Variables.isZooming){
							
						if(result.Equals("Background")){
							gameController.WrongAnswer();												
						}	
										
						else if(result.Equals(string.Empty) || result.Equals("Buttons") || result.Equals("BuyCoins")) {
							// Empty results and UI hits are ignored; returning here also skips
							// ComboByTime for this frame.
							return;
						}
						
						else{
							
							// Any other result is taken as a hidden object's name: GameObject.Find
							// needs that object to exist with a child named AnimationHolder that
							// carries an Animation component.
							GameObject.Find(result + "/AnimationHolder").animation.Play();
					
							SetBingo(result);
						
							// Disabling the found object's collider keeps it from being counted
							// twice.
							GameObject.Find(result).collider2D.enabled = false;
						
							gameController.numberOfHiddenObjects ++;
						
							gameController.AddScore(pointsPerObject);
						
							key = GameObject.Find(result).GetComponent<HiddenObject>().hiddenObjectName;
							value = GameObject.Find(result).GetComponent<HiddenObject>().translatedWord;
						
							gameController.ChangeObjectInList(key, value);
							gameController.FillCombo();
							gameController.ResetWrongAnswers();
							gameController.DisableHint();
							
						}
					}
				}	
			}
			
			// Runs on every frame of this game, tap or not, except after the ignored-hit return
			// above.
			gameController.ComboByTime();

		}	
	}
	
	void SetBingo(string result){
		
		//Get the state of the animation
    	stateInfo = gameController.bingos.bingoAnimator.GetCurrentAnimatorStateInfo(0);
    
		//If the state is equal to the state hash, then play the animation from the beginning
    	if (stateInfo.nameHash == gameController.bingos.bingoStateHash) {
        	// Layer -1 lets the Animator pick the layer, and normalized time 0 rewinds the state,
        	// so quick finds one after another replay the effect from its start.
        	gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash, -1, 0f);
    	}

    	//Otherwise start the animation
    	else gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash);
	
		// Moves the bingo effect onto the found object.
		gameController.bingos.bingo.transform.position = GameObject.Find(result).transform.position;
	
		// Flags are checked from 2x upward and the first true one wins: with combo3x and combo4x
		// both set the text reads X3, and with none set it reads X1.
		if(gameController.combos.combo2x){
			gameController.bingos.bingoMultiplierText.text = "X2";
		}
		else if(gameController.combos.combo3x){
			gameController.bingos.bingoMultiplierText.text = "X3";
		}
		else if(gameController.combos.combo4x){
			gameController.bingos.bingoMultiplierText.text = "X4";
		}
		else if(gameController.combos.combo5x){
			gameController.bingos.bingoMultiplierText.text = "X5";
		}
		else if(gameController.combos.combo6x){
			gameController.bingos.bingoMultiplierText.text = "X6";
		}
		else{
		gameController.bingos.bingoMultiplierText.text = "X1";
		}

	}
	
}
