/*
 * Runs the first hidden-object game of level one, which has four objects, so all four words fit in
 * the four item texts at once. Start sets the localized words and delays StartGame, which sets the
 * shared start flag, builds and shuffles the controller dictionary and fills the item texts.
 * Update then hands each frame to FindHiddenObjects and Win until all four objects are found, when
 * progress, coins and points are saved and the high score menu follows after 1.1 seconds. Each
 * stage first checks that GeneralSettings.gameNumberInLevel[0] is 1.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class LevelOneGameOne : MonoBehaviour {
	public GameControllerLevelOne gameController;
	public GameObject[] hiddenObjectsInThisGame;

	/// <summary>
	/// Dictionary keys in shuffled order; with four objects they cover every entry.
	/// </summary>
	List<string> keys;
	string key, value;
	int pointsPerObject;

	AnimatorStateInfo stateInfo;


	void Start(){
		key = value = string.Empty;

		pointsPerObject = GeneralSettings.POINTS_PER_OBJECT;
		// Words are placed by index, so the array must hold these four objects in this order.
		hiddenObjectsInThisGame[0].GetComponent<HiddenObject>().translatedWord = LanguageManager.tank;
		hiddenObjectsInThisGame[1].GetComponent<HiddenObject>().translatedWord = LanguageManager.totem;
		hiddenObjectsInThisGame[2].GetComponent<HiddenObject>().translatedWord = LanguageManager.photoCamera;
		hiddenObjectsInThisGame[3].GetComponent<HiddenObject>().translatedWord = LanguageManager.chessPiece;

		// Nothing is handled until StartGame runs, after startGameTime seconds.
		Invoke("StartGame", gameController.startGameTime);
	}
	void StartGame(){
		if(GeneralSettings.gameNumberInLevel[0] == 1) {
			Variables.startGame = true;
			
			for(int i = 0; i < hiddenObjectsInThisGame.Length; i++){
				hiddenObjectsInThisGame[i].collider2D.enabled = false;
			}
			// Sized to the object count; a duplicate hiddenObjectName makes Add throw.
			gameController.hiddenObjectsDictionary = new Dictionary<string, string>(hiddenObjectsInThisGame.Length);
			for(int i = 0; i < hiddenObjectsInThisGame.Length; i++){
				gameController.hiddenObjectsDictionary.Add(hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().hiddenObjectName,
				                                           hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().translatedWord);
			}
			gameController.hiddenObjectsDictionary = Randomness.ShuffleStringsDictionary(gameController.hiddenObjectsDictionary);
			
			keys = new List<string>(gameController.hiddenObjectsDictionary.Keys);
			// With exactly four objects, the shuffle changes only the order in which the words
			// appear.
			gameController.items.item1text.text = gameController.hiddenObjectsDictionary[keys[0]];
			gameController.items.item2text.text = gameController.hiddenObjectsDictionary[keys[1]];
			gameController.items.item3text.text = gameController.hiddenObjectsDictionary[keys[2]];
			gameController.items.item4text.text = gameController.hiddenObjectsDictionary[keys[3]];

			// EnableCollider runs NUMBER_OF_ITEMS times, after all colliders were turned off
			// above.
			for(int i = 0; i < GeneralSettings.NUMBER_OF_ITEMS; i++)
			{
				gameController.EnableCollider();
			}
		}
	}
	void Update(){
		if(Variables.startGame) {
			FindHiddenObjects();
			Win();
		}
	}
	void Win() {
		if(GeneralSettings.gameNumberInLevel[0] == 1)
		{
			// Four finds end the game; clearing Variables.startGame keeps the rewards from being
			// given again next frame.
			if(gameController.numberOfHiddenObjects == 4){
				Variables.startGame = false;
				Invoke("CallFinishLevelHolder", 1.1f);
				// The incremented game number is saved with coins and points, and it makes the
				// checks in this script fail from now on.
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
		// Deactivating the object stops Update; the high score script is then told to finish its
		// holder, and Unity logs an error if it has no receiver.
		gameObject.SetActive(false);
		gameController.scripts.highScoreScript.SendMessage("FinishHolderInHighScoreMenu", SendMessageOptions.RequireReceiver);
	}
	void FindHiddenObjects() {
		if(GeneralSettings.gameNumberInLevel[0] == 1)
		{
			// Only a single touch that has ended or been cancelled, outside any zoom or pan, turns
			// the raycast result into a find or a miss.
			String result = gameController.RaycastFunct2D(Input.mousePosition);
			if(Input.touchCount == 1) {
				if(Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled){
					if(!Variables.isMovingZoomedImage && !Variables.isZooming){
						if(result.Equals("Background"))
						{
							gameController.WrongAnswer();
						}
						else { 
							// Empty and UI hits return early, which also skips ComboByTime in that
							// frame.
							if(result.Equals(string.Empty) || result.Equals("Buttons") || result.Equals("BuyCoins")){
							return;
						}
						GameObject.Find(result + "/AnimationHolder").animation.Play();
						SetBingo(result);
						// The found object's collider goes off so it counts once toward the four.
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
			// Called each frame that does not return early.
			gameController.ComboByTime();
		}
	}

	void SetBingo(String result){
		stateInfo = gameController.bingos.bingoAnimator.GetCurrentAnimatorStateInfo(0);
		// Restarting at time 0 lets back-to-back finds replay the bingo animation.
		if(stateInfo.nameHash == gameController.bingos.bingoStateHash)
		{
			gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash, -1, 0f);
		}
		else gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash);
		gameController.bingos.bingo.transform.position = GameObject.Find(result).transform.position;
		
		// The multiplier text shows the first active combo from 2x to 6x, else X1.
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
