/*
 * Runs the fifth hidden-object game of level one: after a delay it fills a shuffled name-to-word
 * dictionary on the shared controller and shows four words, then each frame turns a finished
 * single touch into a find or a miss. Start sets the localized words, StartGame seeds the
 * controller, and Update drives FindHiddenObjects and Win while the static Variables.startGame
 * flag is set. Each of StartGame, FindHiddenObjects and Win first checks that
 * GeneralSettings.gameNumberInLevel[0] is 5, so this script acts only when the saved game number
 * points at it. Win ends the game at twelve finds, saves progress and, 1.1 seconds later, opens
 * the high score menu.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class LevelOneGameFive : MonoBehaviour {
	public GameControllerLevelOne gameController;
	public GameObject[] hiddenObjectsInThisGame;

	/// <summary>
	/// Shuffled keys of the controller dictionary; only the first four are read, for the item
	/// texts.
	/// </summary>
	List<string> keys;
	/// <summary>
	/// Name and translated word of the last found object, handed to ChangeObjectInList.
	/// </summary>
	string key, value;
	int pointsPerObject;

	AnimatorStateInfo stateInfo;

	void Start(){
		key = value = string.Empty;

		pointsPerObject = GeneralSettings.POINTS_PER_OBJECT;

		// Words are assigned by array position, so the inspector order of hiddenObjectsInThisGame
		// must match this list and hold at least twelve entries, or indexing throws.
		hiddenObjectsInThisGame[0].GetComponent<HiddenObject>().translatedWord = LanguageManager.angel;
		hiddenObjectsInThisGame[1].GetComponent<HiddenObject>().translatedWord = LanguageManager.whiteUmbrella;
		hiddenObjectsInThisGame[2].GetComponent<HiddenObject>().translatedWord = LanguageManager.ribbon;
		hiddenObjectsInThisGame[3].GetComponent<HiddenObject>().translatedWord = LanguageManager.cat;
		hiddenObjectsInThisGame[4].GetComponent<HiddenObject>().translatedWord = LanguageManager.corn;
		hiddenObjectsInThisGame[5].GetComponent<HiddenObject>().translatedWord = LanguageManager.penguin;
		hiddenObjectsInThisGame[6].GetComponent<HiddenObject>().translatedWord = LanguageManager.accordion;
		hiddenObjectsInThisGame[7].GetComponent<HiddenObject>().translatedWord = LanguageManager.grapes;
		hiddenObjectsInThisGame[8].GetComponent<HiddenObject>().translatedWord = LanguageManager.teapot;
		hiddenObjectsInThisGame[9].GetComponent<HiddenObject>().translatedWord = LanguageManager.pizza;
		hiddenObjectsInThisGame[10].GetComponent<HiddenObject>().translatedWord = LanguageManager.pomegranate;
		hiddenObjectsInThisGame[11].GetComponent<HiddenObject>().translatedWord = LanguageManager.trebleClef;

		// Input handling waits for this delayed call, because Update does nothing until StartGame
		// sets Variables.startGame.
		Invoke("StartGame", gameController.startGameTime);
	}
	void StartGame(){
		if(GeneralSettings.gameNumberInLevel[0] == 5) {
			Variables.startGame = true;
			
			// All colliders start disabled; the EnableCollider loop at the end of this method runs
			// only after the dictionary and texts are ready.
			for(int i = 0; i < hiddenObjectsInThisGame.Length; i++){
				hiddenObjectsInThisGame[i].collider2D.enabled = false;
			}
			// Keyed by hiddenObjectName, so two objects with the same name make Add throw and
			// leave setup half done.
			gameController.hiddenObjectsDictionary = new Dictionary<string, string>(hiddenObjectsInThisGame.Length);
			for(int i = 0; i < hiddenObjectsInThisGame.Length; i++){
				gameController.hiddenObjectsDictionary.Add(hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().hiddenObjectName,
				                                           hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().translatedWord);
			}
			gameController.hiddenObjectsDictionary = Randomness.ShuffleStringsDictionary(gameController.hiddenObjectsDictionary);
			
			// After the shuffle, keys[0] to keys[3] decide which four words are shown; fewer than
			// four entries would throw on this indexing.
			keys = new List<string>(gameController.hiddenObjectsDictionary.Keys);
			gameController.items.item1text.text = gameController.hiddenObjectsDictionary[keys[0]];
			gameController.items.item2text.text = gameController.hiddenObjectsDictionary[keys[1]];
			gameController.items.item3text.text = gameController.hiddenObjectsDictionary[keys[2]];
			gameController.items.item4text.text = gameController.hiddenObjectsDictionary[keys[3]];
			
			// EnableCollider is called once per item slot, NUMBER_OF_ITEMS times.
			for(int i = 0; i < GeneralSettings.NUMBER_OF_ITEMS; i++)
			{
				gameController.EnableCollider();
			}
		}
	}
	void Update(){
		if(Variables.startGame) {
			// Order matters: a find in FindHiddenObjects bumps the counter that Win checks in the
			// same frame.
			FindHiddenObjects();
			Win();
		}
	}
	void Win() {
		if(GeneralSettings.gameNumberInLevel[0] == 5)
		{
			// Exact match on twelve, the number of objects set up in Start; clearing
			// Variables.startGame right away keeps this block from running twice.
			if(gameController.numberOfHiddenObjects == 12){
				Variables.startGame = false;
				Invoke("CallFinishLevelHolder", 1.1f);
				// Advancing the game number turns every guard in this script false, and it is
				// saved below so the next session resumes at the next game.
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
		// Deactivating this object also stops its Update.
		gameObject.SetActive(false);
		// With RequireReceiver, Unity logs an error if nothing on that object has a
		// FinishHolderInHighScoreMenu method.
		gameController.scripts.highScoreScript.SendMessage("FinishHolderInHighScoreMenu", SendMessageOptions.RequireReceiver);
	}
	void FindHiddenObjects() {
		if(GeneralSettings.gameNumberInLevel[0] == 5)
		{
			// The raycast runs every frame, but its result is used only when exactly one touch
			// ends or is cancelled and no zoom or pan is in progress.
			String result = gameController.RaycastFunct2D(Input.mousePosition);
			if(Input.touchCount == 1) {
				if(Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled){
					if(!Variables.isMovingZoomedImage && !Variables.isZooming){
						if(result.Equals("Background"))
						{
							gameController.WrongAnswer();
						}
						else { 
							// No hit or a hit on a UI object is ignored; the early return also
							// skips ComboByTime for this frame.
							if(result.Equals(string.Empty) || result.Equals("Buttons") || result.Equals("BuyCoins")){
							return;
						}
						// Any other result is treated as a hidden object's name; disabling its
						// collider keeps the same object from being counted twice.
						GameObject.Find(result + "/AnimationHolder").animation.Play();
						SetBingo(result);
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
			// Runs on every frame that does not take the early return above, tap or not.
			gameController.ComboByTime();
		}
	}

	void SetBingo(String result){
		stateInfo = gameController.bingos.bingoAnimator.GetCurrentAnimatorStateInfo(0);
		// If the bingo state is already playing, it is restarted from normalized time 0 (layer -1
		// means any layer) so a quick second find replays it.
		if(stateInfo.nameHash == gameController.bingos.bingoStateHash)
		{
			gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash, -1, 0f);
		}
		else gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash);
		gameController.bingos.bingo.transform.position = GameObject.Find(result).transform.position;
		
		// The first set flag in the order 2x to 6x picks the label; with none set, X1 is shown.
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
