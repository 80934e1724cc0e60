using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Stage six of level one. Forty-two objects are named, shuffled and cut down to twelve, and the
/// stage is won once all twelve are found.
/// </summary>
public class LevelOneGameSix : MonoBehaviour
{
	#region declarations

	public GameControllerLevelOne gameController;

	/// <summary>
	/// The order in the scene must match the words set in Start, so index 0 gets angel and so on.
	/// The array needs at least 42 entries, or Start throws before StartGame is scheduled.
	/// </summary>
	public GameObject[] hiddenObjectsInThisGame;

	private List<string> keys;
	private string key;
	private string value;
	private int pointsPerObject;

	private AnimatorStateInfo stateInfo;

	#endregion declarations


	void Start() 
	{
		key = value = string.Empty;
		// Each find adds this many points through AddScore. Any combo weighting happens inside the
		// controller.
		pointsPerObject = GeneralSettings.POINTS_PER_OBJECT;

		hiddenObjectsInThisGame[0].GetComponent<HiddenObject>().translatedWord	= LanguageManager.angel;
		hiddenObjectsInThisGame[1].GetComponent<HiddenObject>().translatedWord	= LanguageManager.whiteUmbrella;
		hiddenObjectsInThisGame[2].GetComponent<HiddenObject>().translatedWord	= LanguageManager.crown;
		hiddenObjectsInThisGame[3].GetComponent<HiddenObject>().translatedWord	= LanguageManager.securityCamera;
		hiddenObjectsInThisGame[4].GetComponent<HiddenObject>().translatedWord	= LanguageManager.ribbon;
		hiddenObjectsInThisGame[5].GetComponent<HiddenObject>().translatedWord	= LanguageManager.poison;
		hiddenObjectsInThisGame[6].GetComponent<HiddenObject>().translatedWord	= LanguageManager.cat;
		hiddenObjectsInThisGame[7].GetComponent<HiddenObject>().translatedWord	= LanguageManager.knife;
		hiddenObjectsInThisGame[8].GetComponent<HiddenObject>().translatedWord	= LanguageManager.buddha;
		hiddenObjectsInThisGame[9].GetComponent<HiddenObject>().translatedWord	= LanguageManager.snail;
		hiddenObjectsInThisGame[10].GetComponent<HiddenObject>().translatedWord	= LanguageManager.compass;
		hiddenObjectsInThisGame[11].GetComponent<HiddenObject>().translatedWord	= LanguageManager.corn;
		hiddenObjectsInThisGame[12].GetComponent<HiddenObject>().translatedWord	= LanguageManager.cheese;
		hiddenObjectsInThisGame[13].GetComponent<HiddenObject>().translatedWord	= LanguageManager.pomegranate;
		hiddenObjectsInThisGame[14].GetComponent<HiddenObject>().translatedWord	= LanguageManager.hamburger;
		hiddenObjectsInThisGame[15].GetComponent<HiddenObject>().translatedWord	= LanguageManager.peaches;
		hiddenObjectsInThisGame[16].GetComponent<HiddenObject>().translatedWord	= LanguageManager.coconut;
		hiddenObjectsInThisGame[17].GetComponent<HiddenObject>().translatedWord	= LanguageManager.penguin;
		hiddenObjectsInThisGame[18].GetComponent<HiddenObject>().translatedWord	= LanguageManager.ship;
		hiddenObjectsInThisGame[19].GetComponent<HiddenObject>().translatedWord	= LanguageManager.airplane;
		hiddenObjectsInThisGame[20].GetComponent<HiddenObject>().translatedWord	= LanguageManager.tank;
		hiddenObjectsInThisGame[21].GetComponent<HiddenObject>().translatedWord	= LanguageManager.totem;
		hiddenObjectsInThisGame[22].GetComponent<HiddenObject>().translatedWord	= LanguageManager.hat;
		hiddenObjectsInThisGame[23].GetComponent<HiddenObject>().translatedWord	= LanguageManager.accordion;
		hiddenObjectsInThisGame[24].GetComponent<HiddenObject>().translatedWord	= LanguageManager.clock;
		hiddenObjectsInThisGame[25].GetComponent<HiddenObject>().translatedWord	= LanguageManager.photoCamera;
		hiddenObjectsInThisGame[26].GetComponent<HiddenObject>().translatedWord	= LanguageManager.grapes;
		hiddenObjectsInThisGame[27].GetComponent<HiddenObject>().translatedWord	= LanguageManager.teapot;
		hiddenObjectsInThisGame[28].GetComponent<HiddenObject>().translatedWord	= LanguageManager.trebleClef;
		hiddenObjectsInThisGame[29].GetComponent<HiddenObject>().translatedWord	= LanguageManager.chair;
		hiddenObjectsInThisGame[30].GetComponent<HiddenObject>().translatedWord	= LanguageManager.pizza;
		hiddenObjectsInThisGame[31].GetComponent<HiddenObject>().translatedWord	= LanguageManager.chessPiece;
		hiddenObjectsInThisGame[32].GetComponent<HiddenObject>().translatedWord	= LanguageManager.glove;
		hiddenObjectsInThisGame[33].GetComponent<HiddenObject>().translatedWord	= LanguageManager.banana;
		hiddenObjectsInThisGame[34].GetComponent<HiddenObject>().translatedWord	= LanguageManager.shoe;
		hiddenObjectsInThisGame[35].GetComponent<HiddenObject>().translatedWord	= LanguageManager.fountainPen;
		hiddenObjectsInThisGame[36].GetComponent<HiddenObject>().translatedWord	= LanguageManager.axe;
		hiddenObjectsInThisGame[37].GetComponent<HiddenObject>().translatedWord	= LanguageManager.yellowRose;
		hiddenObjectsInThisGame[38].GetComponent<HiddenObject>().translatedWord	= LanguageManager.mushroom;
		hiddenObjectsInThisGame[39].GetComponent<HiddenObject>().translatedWord	= LanguageManager.paintbrush;
		hiddenObjectsInThisGame[40].GetComponent<HiddenObject>().translatedWord	= LanguageManager.dog;
		hiddenObjectsInThisGame[41].GetComponent<HiddenObject>().translatedWord	= LanguageManager.dartBoard;

		// StartGame is called by name after the controller's delay, so renaming the method breaks
		// this without a compile error.
		Invoke("StartGame", gameController.startGameTime);
	}

	void StartGame()
	{
		//to start the game only if the user is in the right game
		if (GeneralSettings.gameNumberInLevel[0] == 6)
		{
			// The flag is set before setup so that Update starts handling taps on the next frame.
			Variables.startGame = true;
			
			//disable all of the colliders on the objects - you enable them sequential
			for (int i= 0 ; i < hiddenObjectsInThisGame.Length ; i++)
				hiddenObjectsInThisGame[i].collider2D.enabled = false;
			
			//new the dictionary (not neseserally with dictionary size but its recommended to do so)
			gameController.hiddenObjectsDictionary = new Dictionary<string, string>(hiddenObjectsInThisGame.Length);

			//fill the dictionary from the game objects on the scene
			for (int i = 0 ; i < hiddenObjectsInThisGame.Length ; i++)
				gameController.hiddenObjectsDictionary.Add(hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().hiddenObjectName, hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().translatedWord);

			//shuffle the dictionary
			gameController.hiddenObjectsDictionary = Randomness.ShuffleStringsDictionary(gameController.hiddenObjectsDictionary);
			
			//fill the keys because we need them to work easily with the string[] and the dictionary
			keys = new List<string>(gameController.hiddenObjectsDictionary.Keys);
			
			//remove only the keys that we dont need (not the whole item)
			for (int i = keys.Count - 1; i >= 12; i--)
				keys.RemoveAt(i);
			
			// Only the first twelve shuffled keys are kept, and every other entry is removed. With
			// 42 objects, 30 entries are removed and the dictionary holds exactly twelve.
			List<string> keysForRemoving = gameController.hiddenObjectsDictionary.Keys.Except(keys).ToList();
			
			//remove the items from the dictionary
			foreach (var keyForRemoving in keysForRemoving)
				gameController.hiddenObjectsDictionary.Remove(keyForRemoving);
			
			//the first four objects for the menu
			gameController.items.item1text.text = gameController.hiddenObjectsDictionary[keys[0]];
			// The four menu slots read keys 0 to 3, so at least four objects must survive the cut.
			gameController.items.item2text.text = gameController.hiddenObjectsDictionary[keys[1]];
			gameController.items.item3text.text = gameController.hiddenObjectsDictionary[keys[2]];
			gameController.items.item4text.text = gameController.hiddenObjectsDictionary[keys[3]];
			
			// There is one call for each of the four menu slots shown above.
			for (int i = 0 ; i < GeneralSettings.NUMBER_OF_ITEMS ; i++)
				gameController.EnableCollider();

		}
	}

	void Update() 
	{
		// Win clears this flag, which stops both tap handling and the win check after the stage
		// ends.
		if (Variables.startGame)
		{
			FindHiddenObjects();
			// Win runs after FindHiddenObjects, so the twelfth find is counted in the same frame
			// it happens.
			Win();
		}
	}

	void Win()
	{
		//to make sure the user is in the right game and to get in only one time
		if (GeneralSettings.gameNumberInLevel[0] == 6 && gameController.numberOfHiddenObjects == 12)
		{
			// The flag is cleared first so this block runs only once and no more taps are scored.
			Variables.startGame = false;
			
			//calling the after win
			Invoke("CallFinishLevelHolder", 1.1f);

			//the player finished this game
			GeneralSettings.gameNumberInLevel[0] = 6;
			//add the coins he earned
			GeneralSettings.coins += GeneralSettings.coinsAddedOnEndOfLevel;
			//add the points he earned
			GeneralSettings.points[0] += gameController.pointsSum;
			
			//save
			PlayerPrefs.SetInt("levelOneGameNumber", GeneralSettings.gameNumberInLevel[0]);
			// Coins and points are totals that have already been added to, so saving them writes
			// the new totals.
			PlayerPrefs.SetInt("coins", GeneralSettings.coins);
			PlayerPrefs.SetInt("pointsInLevelOne", GeneralSettings.points[0]);
			PlayerPrefs.Save();
		}
	}

	void CallFinishLevelHolder()
	{
		// This runs 1.1 seconds after the win through Invoke by name, which leaves time for the
		// last find's effects to play.
		gameController.ResetCombo();

		gameController.menuManager.ShowMenu(gameController.menus.highScoreMenu);
		// SendMessage with RequireReceiver logs an error if the high score script has no
		// FinishHolderInHighScoreMenu method.
		this.gameObject.SetActive(false);
		//call the function
		gameController.scripts.highScoreScript.SendMessage("FinishHolderInHighScoreMenu", SendMessageOptions.RequireReceiver);
	}
	
	void FindHiddenObjects()
	{
		//to make sure the user in the right game
		if (GeneralSettings.gameNumberInLevel[0] == 6)
		{
			// The raycast runs every frame, but its result is only used on a single-finger
			// release.
			string result = gameController.RaycastFunct2D(Input.mousePosition);
			
			//for android
			if (Input.touchCount == 1)
			{
				// Only a lone finger lifting or being cancelled counts as a tap, so two-finger
				// gestures are ignored.
				if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
				{
					// A release that ends a pan or zoom of the picture is not a tap.
					if (Variables.isMovingZoomedImage == false && Variables.isZooming == false)
					{
						//if the user enter background the combo variables will reset
						if (result.Equals("Background"))
							gameController.WrongAnswer();
						else
						{
							//to prevent an error of the buttons and buycoins (no object to find there)-
							if (result.Equals(string.Empty) || result.Equals("Buttons") || result.Equals("BuyCoins"))
								return;
							else
							{
								//doing shine
								GameObject.Find(result + "/AnimationHolder").animation.Play();
								
								//do some easy things first when you found an object
								SetBingo(result);
								// The found object's collider is turned off so the same object
								// can't be counted twice.
								GameObject.Find(result).collider2D.enabled=false;
								gameController.numberOfHiddenObjects++;
								gameController.AddScore(pointsPerObject);
								// GameObject.Find looks the object up by the name the raycast
								// returned, so object names in the scene must be unique.
								key = GameObject.Find(result).GetComponent<HiddenObject>().hiddenObjectName;
								value = GameObject.Find(result).GetComponent<HiddenObject>().translatedWord;
								
								//to change the item in the list if found
								gameController.ChangeObjectInList(key, value);
								
								//to fill the combo
								gameController.FillCombo();

								//because you found an object you cant use a0 hint next time again
								gameController.ResetWrongAnswers();
								
								//to make sure if the user found an item he will not be able to make two mistake
								gameController.DisableHint();
							}
						}
					}
				}
			}
			
			//after enough time has passed and the player didn't found any object- we are resetting the combo
			gameController.ComboByTime();
		}
	}
	
	/// <summary>
	/// This moves the bingo effect to the found object and shows the current combo multiplier.
	/// </summary>
	void SetBingo(string result)
	{
		stateInfo = gameController.bingos.bingoAnimator.GetCurrentAnimatorStateInfo(0);
		
		// If the animator is already in the bingo state, it is rewound to time 0 so a quick second
		// find replays the effect from the start.
		if (stateInfo.nameHash == gameController.bingos.bingoStateHash)
			gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash , -1, 0f);
		
		else gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash);
		gameController.bingos.bingo.transform.position = GameObject.Find(result).transform.position;
		
		//for the bingo text
		if (gameController.combos.combo2x)
			gameController.bingos.bingoMultiplierText.text = "X2";
		else if (gameController.combos.combo3x)
			gameController.bingos.bingoMultiplierText.text = "X3";
		else if (gameController.combos.combo4x)
			gameController.bingos.bingoMultiplierText.text = "X4";
		else if (gameController.combos.combo5x)
			gameController.bingos.bingoMultiplierText.text = "X5";
		else if (gameController.combos.combo6x)
			gameController.bingos.bingoMultiplierText.text = "X6";
		else
			gameController.bingos.bingoMultiplierText.text = "X1";
	}

}
