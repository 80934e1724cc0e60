/*
 * Runs one hidden-object round of level four that acts only while the saved game number for that
 * level is 3. Start gives eight scene objects their translated words and schedules StartGame,
 * which fills and shuffles the controller's name-to-word dictionary with all eight and labels four
 * menu items. Each frame Update hands taps to FindHiddenObjects and then checks Win. Win fires at
 * eight finds, advances the saved game number, adds the rewards and schedules the high-score menu.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;


public class LevelFourGameThree : MonoBehaviour {
	
	public GameControllerLevelFour gameController;
	public GameObject[] hiddenObjectsInThisGame;

	/// <summary>
	/// Shuffled list of all eight object names; only its first four are used, for the menu texts.
	/// </summary>
	private List <string> keys;
	/// <summary>
	/// Name and word of the latest find, passed on to ChangeObjectInList.
	/// </summary>
	private string key;
	private string value;
	private int pointsPerObject;	
	
	AnimatorStateInfo stateInfo;
	
	void Start(){
		key = value = string.Empty;
		pointsPerObject = GeneralSettings.POINTS_PER_OBJECT;
		
		// Requires at least eight array entries, each with a HiddenObject component; the word for
		// each index is fixed here.
		hiddenObjectsInThisGame[0].GetComponent<HiddenObject>().translatedWord = LanguageManager.anchor;
		hiddenObjectsInThisGame[1].GetComponent<HiddenObject>().translatedWord = LanguageManager.nest;
		hiddenObjectsInThisGame[2].GetComponent<HiddenObject>().translatedWord = LanguageManager.bell;
		hiddenObjectsInThisGame[3].GetComponent<HiddenObject>().translatedWord = LanguageManager.target;
		hiddenObjectsInThisGame[4].GetComponent<HiddenObject>().translatedWord = LanguageManager.cigar;
		hiddenObjectsInThisGame[5].GetComponent<HiddenObject>().translatedWord = LanguageManager.record;
		hiddenObjectsInThisGame[6].GetComponent<HiddenObject>().translatedWord = LanguageManager.backpack;
		hiddenObjectsInThisGame[7].GetComponent<HiddenObject>().translatedWord = LanguageManager.chineseDoll;
	
		// Invoked by method name after the controller's startGameTime delay.
		Invoke("StartGame", gameController.startGameTime);	
	}
	
	void StartGame() {
		// Any game number other than 3 leaves this script inactive.
		if(GeneralSettings.gameNumberInLevel[5] == 3 ){
			Variables.startGame = true;

			for(int i = 0; i < hiddenObjectsInThisGame.Length; i++){
			
				// Colliders are disabled first, so taps register only on what EnableCollider turns
				// back on.
				hiddenObjectsInThisGame[i].collider2D.enabled = false;
						
			}
			
			gameController.hiddenObjectsDictionary = new Dictionary<string, string>( hiddenObjectsInThisGame.Length );

			for (int i = 0; i < hiddenObjectsInThisGame.Length; i++) {
				
				// A repeated hiddenObjectName makes Add throw and stops the setup partway.
				gameController.hiddenObjectsDictionary.Add(hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().hiddenObjectName, hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().translatedWord);
			
			}
			
			gameController.hiddenObjectsDictionary = Randomness.ShuffleStringsDictionary(gameController.hiddenObjectsDictionary);
			
			keys = new List <string> (gameController.hiddenObjectsDictionary.Keys);
			
			//Set the texts to the items in the menu for clicking
			gameController.items.item1text.text = gameController.hiddenObjectsDictionary[keys[0]];
			// All eight entries stay in the dictionary here, so keys[0] to keys[3] always resolve.
			gameController.items.item2text.text = gameController.hiddenObjectsDictionary[keys[1]];
			gameController.items.item3text.text = gameController.hiddenObjectsDictionary[keys[2]];
			gameController.items.item4text.text = gameController.hiddenObjectsDictionary[keys[3]];
			
			for (int i = 0; i < GeneralSettings.NUMBER_OF_ITEMS; i++ ) {
				
				gameController.EnableCollider();
				
			}
		}
	}
	
	void Update(){
		if (Variables.startGame == true){
			FindHiddenObjects();
			Win();		
		}	
	}
	
	void Win(){
		if(GeneralSettings.gameNumberInLevel[5] == 3){
			// Eight finds matches the array size; clearing startGame stops Update from reaching
			// Win again, so the rewards below apply once.
			if(gameController.numberOfHiddenObjects == 8){
				Variables.startGame = false;
				Invoke("CallFinishLevelHolder", 1.1f);
										
							
				// Moves the stored game number from 3 to 4, the value then saved as
				// levelFourGameNumber.
				GeneralSettings.gameNumberInLevel[5] ++;
			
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
	/// Called 1.1 seconds after the win to reset the combo, open the high-score menu, hide this
	/// object and notify the high-score script, which may lack the method without error.
	/// </summary>
	void CallFinishLevelHolder(){
		
		gameController.ResetCombo();
		gameController.menuManager.ShowMenu(gameController.menus.highScoreMenu);
		gameObject.SetActive(false);
		gameController.scripts.highScoreScript.SendMessage("FinishHolderInHighScoreMenu", SendMessageOptions.DontRequireReceiver);
	}
		
	void FindHiddenObjects() {
			
		if(GeneralSettings.gameNumberInLevel[5] == 3){
		
			string result = gameController.RaycastFunct2D(Input.mousePosition);
		
			if(Input.touchCount == 1){	
				
				// A tap is a single touch ending or being canceled while no zoom or zoomed-image
				// drag is in progress.
				if(Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled){
					
					if (!Variables.isMovingZoomedImage && !Variables.isZooming){
							
						// Tapping the background counts as a wrong answer.
						if(result.Equals("Background")){
							gameController.WrongAnswer();												
						}	
										
						else if(result.Equals(string.Empty) || result.Equals("Buttons") || result.Equals("BuyCoins")) {
							// Leaving early also skips ComboByTime for this frame.
							return;
						}
						
						else{
							
							// The result must name an existing object with an AnimationHolder
							// child that has an Animation component, or this line throws.
							GameObject.Find(result + "/AnimationHolder").animation.Play();
					
							SetBingo(result);
						
							// With its collider off, a found object can't score again.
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
			
			// Called each frame of this game unless the early return above fires.
			gameController.ComboByTime();

		}	
	}
	
	void SetBingo(string result){
		
		//Get the state of the animation
    	stateInfo = gameController.bingos.bingoAnimator.GetCurrentAnimatorStateInfo(0);
    
		//If the state is equal to the state hash, then play the animation from the beginning
    	if (stateInfo.nameHash == gameController.bingos.bingoStateHash) {
        	// Rewinds the bingo state to time 0 when it is already playing, so back-to-back finds
        	// restart the effect.
        	gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash, -1, 0f);
    	}

    	//Otherwise start the animation
    	else gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash);
	
		gameController.bingos.bingo.transform.position = GameObject.Find(result).transform.position;
	
		// The first true flag from 2x upward sets the label; X1 appears when none are set.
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
