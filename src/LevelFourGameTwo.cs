/*
 * Runs one hidden-object round of level four, and it acts only while the saved game number for
 * that level is 2. Start gives six scene objects their translated words and schedules StartGame.
 * StartGame puts all six into the controller's name-to-word dictionary, shuffles it and labels
 * four menu items. Each frame Update handles taps through FindHiddenObjects and then checks Win.
 * Win fires at six finds, moves the saved game number on to 3, adds the rewards and schedules the
 * high-score menu.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;


public class LevelFourGameTwo : MonoBehaviour {
	
	public GameControllerLevelFour gameController;
	public GameObject[] hiddenObjectsInThisGame;

	/// <summary>
	/// Shuffled list of the six object names; only the first four are read, for the menu labels.
	/// </summary>
	private List <string> keys;
	/// <summary>
	/// Name and word of the latest find, passed to ChangeObjectInList.
	/// </summary>
	private string key;
	private string value;
	private int pointsPerObject;	
	
	AnimatorStateInfo stateInfo;
	
	void Start(){
		key = value = string.Empty;
		pointsPerObject = GeneralSettings.POINTS_PER_OBJECT;
		
		// Requires at least six array entries, each carrying a HiddenObject component; each
		// index's word is fixed here.
		hiddenObjectsInThisGame[0].GetComponent<HiddenObject>().translatedWord = LanguageManager.clock;
		hiddenObjectsInThisGame[1].GetComponent<HiddenObject>().translatedWord = LanguageManager.nest;
		hiddenObjectsInThisGame[2].GetComponent<HiddenObject>().translatedWord = LanguageManager.record;
		hiddenObjectsInThisGame[3].GetComponent<HiddenObject>().translatedWord = LanguageManager.rope;
		hiddenObjectsInThisGame[4].GetComponent<HiddenObject>().translatedWord = LanguageManager.car;
		hiddenObjectsInThisGame[5].GetComponent<HiddenObject>().translatedWord = LanguageManager.bread;
	
		// Invoked by method name after the controller's startGameTime delay.
		Invoke("StartGame", gameController.startGameTime);	
	}
	
	void StartGame() {
		// A game number other than 2 makes this script do nothing.
		if(GeneralSettings.gameNumberInLevel[5] == 2 ){
			Variables.startGame = true;

			for(int i = 0; i < hiddenObjectsInThisGame.Length; i++){
			
				// Disabling every collider up front means only objects EnableCollider turns back
				// on can be tapped.
				hiddenObjectsInThisGame[i].collider2D.enabled = false;
						
			}
			
			gameController.hiddenObjectsDictionary = new Dictionary<string, string>( hiddenObjectsInThisGame.Length );

			for (int i = 0; i < hiddenObjectsInThisGame.Length; i++) {
				
				// Two objects with the same hiddenObjectName make Add throw, and setup stops
				// partway.
				gameController.hiddenObjectsDictionary.Add(hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().hiddenObjectName, hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().translatedWord);
			
			}
			
			gameController.hiddenObjectsDictionary = Randomness.ShuffleStringsDictionary(gameController.hiddenObjectsDictionary);
			
			keys = new List <string> (gameController.hiddenObjectsDictionary.Keys);
			
			//Set the texts to the items in the menu for clicking
			gameController.items.item1text.text = gameController.hiddenObjectsDictionary[keys[0]];
			// None of the six entries is removed, so keys[0] to keys[3] always resolve.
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
		if(GeneralSettings.gameNumberInLevel[5] == 2){
			// Six finds matches the array size; clearing startGame keeps Update from reaching Win
			// again, so the rewards are granted once.
			if(gameController.numberOfHiddenObjects == 6){
				Variables.startGame = false;
				Invoke("CallFinishLevelHolder", 1.1f);
										
							
				// Advances the stored game number from 2 to 3 before it is saved as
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
	/// Called 1.1 seconds after the win to reset the combo, show the high-score menu, hide this
	/// object and notify the high-score script, which may lack the method without error.
	/// </summary>
	void CallFinishLevelHolder(){
		
		gameController.ResetCombo();
		gameController.menuManager.ShowMenu(gameController.menus.highScoreMenu);
		gameObject.SetActive(false);
		gameController.scripts.highScoreScript.SendMessage("FinishHolderInHighScoreMenu", SendMessageOptions.DontRequireReceiver);
	}
		
	void FindHiddenObjects() {
			
		if(GeneralSettings.gameNumberInLevel[5] == 2){
		
			string result = gameController.RaycastFunct2D(Input.mousePosition);
		
			if(Input.touchCount == 1){	
				
				// Only a single touch ending or being canceled counts, and only while no zoom or
				// zoomed-image drag is active.
				if(Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled){
					
					if (!Variables.isMovingZoomedImage && !Variables.isZooming){
							
						// A background hit counts as a wrong answer.
						if(result.Equals("Background")){
							gameController.WrongAnswer();												
						}	
										
						else if(result.Equals(string.Empty) || result.Equals("Buttons") || result.Equals("BuyCoins")) {
							// This early return also skips ComboByTime for the frame.
							return;
						}
						
						else{
							
							// The result must name an existing object whose AnimationHolder child
							// has an Animation component.
							GameObject.Find(result + "/AnimationHolder").animation.Play();
					
							SetBingo(result);
						
							// Turning the collider off keeps a found object from scoring again.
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
			
			// Runs each frame of this game unless the early return above fires.
			gameController.ComboByTime();

		}	
	}
	
	void SetBingo(string result){
		
		//Get the state of the animation
    	stateInfo = gameController.bingos.bingoAnimator.GetCurrentAnimatorStateInfo(0);
    
		//If the state is equal to the state hash, then play the animation from the beginning
    	if (stateInfo.nameHash == gameController.bingos.bingoStateHash) {
        	// Rewinds to time 0 if the bingo state is already playing, so consecutive finds
        	// restart the effect.
        	gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash, -1, 0f);
    	}

    	//Otherwise start the animation
    	else gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash);
	
		gameController.bingos.bingo.transform.position = GameObject.Find(result).transform.position;
	
		// The first true combo flag from 2x upward picks the label, and X1 shows when none is set.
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
