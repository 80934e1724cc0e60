/*
 * Drives the fourth hidden-object game of level one, with ten objects, through the same steps as
 * the other level-one games. Start fills each object's localized word and schedules StartGame,
 * which builds the controller's shuffled name-to-word dictionary and shows four words. While
 * Variables.startGame is true, Update checks the finished touch for a find or a miss and then
 * tests for the win. Every stage is gated on GeneralSettings.gameNumberInLevel[0] being 4, so only
 * one game script reacts at a time.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class LevelOneGameFour : MonoBehaviour {
	public GameControllerLevelOne gameController;
	public GameObject[] hiddenObjectsInThisGame;

	/// <summary>
	/// Keys in shuffled order, used only to fill the four item texts.
	/// </summary>
	List<string> keys;
	/// <summary>
	/// Hold the found object's name and word between lookup and the ChangeObjectInList call.
	/// </summary>
	string key, value;
	int pointsPerObject;

	AnimatorStateInfo stateInfo;

	void Start(){
		key = value = string.Empty;

		pointsPerObject = GeneralSettings.POINTS_PER_OBJECT;

		// Index order here has to match the inspector order of the ten objects; an array shorter
		// than ten throws.
		hiddenObjectsInThisGame[0].GetComponent<HiddenObject>().translatedWord = LanguageManager.crown;
		hiddenObjectsInThisGame[1].GetComponent<HiddenObject>().translatedWord = LanguageManager.poison;
		hiddenObjectsInThisGame[2].GetComponent<HiddenObject>().translatedWord = LanguageManager.cat;
		hiddenObjectsInThisGame[3].GetComponent<HiddenObject>().translatedWord = LanguageManager.compass;
		hiddenObjectsInThisGame[4].GetComponent<HiddenObject>().translatedWord = LanguageManager.corn;
		hiddenObjectsInThisGame[5].GetComponent<HiddenObject>().translatedWord = LanguageManager.coconut;
		hiddenObjectsInThisGame[6].GetComponent<HiddenObject>().translatedWord = LanguageManager.airplane;
		hiddenObjectsInThisGame[7].GetComponent<HiddenObject>().translatedWord = LanguageManager.clock;
		hiddenObjectsInThisGame[8].GetComponent<HiddenObject>().translatedWord = LanguageManager.chair;
		hiddenObjectsInThisGame[9].GetComponent<HiddenObject>().translatedWord = LanguageManager.hamburger;

		// StartGame is delayed by startGameTime seconds; until then Update has nothing to do.
		Invoke("StartGame", gameController.startGameTime);
	}
	void StartGame(){
		if(GeneralSettings.gameNumberInLevel[0] == 4) {
			Variables.startGame = true;
			
			// Colliders are cleared first, and the EnableCollider loop at the end of StartGame
			// follows the dictionary setup.
			for(int i = 0; i < hiddenObjectsInThisGame.Length; i++){
				hiddenObjectsInThisGame[i].collider2D.enabled = false;
			}
			gameController.hiddenObjectsDictionary = new Dictionary<string, string>(hiddenObjectsInThisGame.Length);
			for(int i = 0; i < hiddenObjectsInThisGame.Length; i++){
				// A repeated hiddenObjectName makes Add throw, stopping setup before the item
				// texts are set.
				gameController.hiddenObjectsDictionary.Add(hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().hiddenObjectName,
				   hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().translatedWord);
			}
			gameController.hiddenObjectsDictionary = Randomness.ShuffleStringsDictionary(gameController.hiddenObjectsDictionary);
			
			// The first four shuffled keys become the four visible words; with ten objects, six
			// stay out of the list at the start.
			keys = new List<string>(gameController.hiddenObjectsDictionary.Keys);
			gameController.items.item1text.text = gameController.hiddenObjectsDictionary[keys[0]];
			gameController.items.item2text.text = gameController.hiddenObjectsDictionary[keys[1]];
			gameController.items.item3text.text = gameController.hiddenObjectsDictionary[keys[2]];
			gameController.items.item4text.text = gameController.hiddenObjectsDictionary[keys[3]];
			
			for(int i = 0; i < GeneralSettings.NUMBER_OF_ITEMS; i++)
			{
				gameController.EnableCollider();
			}
		}
	}
	void Update(){
		// FindHiddenObjects runs before Win so a find made in this frame is counted at once.
		if(Variables.startGame) {
			FindHiddenObjects();
			Win();
		}
	}
	void Win() {
		if(GeneralSettings.gameNumberInLevel[0] == 4)
		{
			// Ten is the number of objects in this game; Variables.startGame is cleared first so
			// the rewards below are given once.
			if(gameController.numberOfHiddenObjects == 10){
				Variables.startGame = false;
				Invoke("CallFinishLevelHolder", 1.1f);
				// After this increment the guards equal 5, so this script stops acting and the
				// saved value points the next session at the next game.
				GeneralSettings.gameNumberInLevel[0]++;
				GeneralSettings.coins += GeneralSettings.coinsAddedOnEndOfLevel;
				
				GeneralSettings.points[0] += gameController.pointsSum;
				
				PlayerPrefs.SetInt("levelOneGameNumber", GeneralSettings.gameNumberInLevel[0]);
				PlayerPrefs.SetInt("coins", GeneralSettings.coins);
				PlayerPrefs.SetInt("pointsInLevelOne", GeneralSettings.points[0]);						
				PlayerPrefs.Save();
			}
		}
	}
	void CallFinishLevelHolder(){
		gameController.ResetCombo();
		gameController.menuManager.ShowMenu(gameController.menus.highScoreMenu);
		// The menu is shown before this object goes inactive, which ends its Update.
		gameObject.SetActive(false);
		gameController.scripts.highScoreScript.SendMessage("FinishHolderInHighScoreMenu", SendMessageOptions.RequireReceiver);
	}
	void FindHiddenObjects() {
		if(GeneralSettings.gameNumberInLevel[0] == 4)
		{
			// On touch devices the raycast uses Input.mousePosition, and only a single touch in
			// its Ended or Canceled phase counts.
			String result = gameController.RaycastFunct2D(Input.mousePosition);
			if(Input.touchCount == 1) {
				if(Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled){
					if(!Variables.isMovingZoomedImage && !Variables.isZooming){
						if(result.Equals("Background"))
						{
							// Tapping the background is treated as a miss.
							gameController.WrongAnswer();
						}
						else { 
							// Empty, Buttons and BuyCoins results leave through this return, so
							// ComboByTime is not called in that frame.
							if(result.Equals(string.Empty) || result.Equals("Buttons") || result.Equals("BuyCoins")){
							return;
						}
						GameObject.Find(result + "/AnimationHolder").animation.Play();
						SetBingo(result);
						// Switching off the collider means the object cannot be found again, so
						// the counter rises by one per object.
						GameObject.Find(result).collider2D.enabled = false;
						gameController.numberOfHiddenObjects++;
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
			// Reached on frames without a tap too.
			gameController.ComboByTime();
		}
	}

	void SetBingo(String result){
		stateInfo = gameController.bingos.bingoAnimator.GetCurrentAnimatorStateInfo(0);
		// A playing bingo state is rewound to time 0 so it shows again; otherwise it just starts.
		if(stateInfo.nameHash == gameController.bingos.bingoStateHash)
		{
			gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash, -1, 0f);
		}
		else gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash);
		gameController.bingos.bingo.transform.position = GameObject.Find(result).transform.position;
		
		// Label comes from the first true combo flag, 2x to 6x; none gives X1.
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
		else {
			gameController.bingos.bingoMultiplierText.text = "X1";
		}
	}
}
