using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Stage three of level one. All eight objects are kept, and the stage is won when eight are found.
/// </summary>
public class LevelOneGameThree : MonoBehaviour
{
	#region declarations

	public GameControllerLevelOne gameController;

	/// <summary>
	/// The scene order must match the eight words set in Start, and the array needs at least 8
	/// entries.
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
		pointsPerObject = GeneralSettings.POINTS_PER_OBJECT;
		
		hiddenObjectsInThisGame[0].GetComponent<HiddenObject>().translatedWord	= LanguageManager.crown;
		hiddenObjectsInThisGame[1].GetComponent<HiddenObject>().translatedWord	= LanguageManager.securityCamera;
		hiddenObjectsInThisGame[2].GetComponent<HiddenObject>().translatedWord	= LanguageManager.knife;
		hiddenObjectsInThisGame[3].GetComponent<HiddenObject>().translatedWord	= LanguageManager.cheese;
		hiddenObjectsInThisGame[4].GetComponent<HiddenObject>().translatedWord	= LanguageManager.peaches;
		hiddenObjectsInThisGame[5].GetComponent<HiddenObject>().translatedWord	= LanguageManager.ship;
		hiddenObjectsInThisGame[6].GetComponent<HiddenObject>().translatedWord	= LanguageManager.hat;
		hiddenObjectsInThisGame[7].GetComponent<HiddenObject>().translatedWord	= LanguageManager.clock;

		// StartGame is invoked by name after the controller's delay.
		Invoke("StartGame", gameController.startGameTime);
	}

	void StartGame()
	{
		//to start the game only if the user is in the right game
		if (GeneralSettings.gameNumberInLevel[0] == 3)
		{
			// The flag is set before setup so that Update handles taps from the next frame.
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
			
			//the first four objects for the menu
			gameController.items.item1text.text = gameController.hiddenObjectsDictionary[keys[0]];
			// There is no trimming here, so the dictionary keeps all eight entries. Dictionary.Add
			// throws if two objects share a hiddenObjectName.
			gameController.items.item2text.text = gameController.hiddenObjectsDictionary[keys[1]];
			gameController.items.item3text.text = gameController.hiddenObjectsDictionary[keys[2]];
			gameController.items.item4text.text = gameController.hiddenObjectsDictionary[keys[3]];
			
			// There is one call for each of the four menu slots.
			for (int i = 0 ; i < GeneralSettings.NUMBER_OF_ITEMS ; i++)
				gameController.EnableCollider();
		}
	}

	void Update() 
	{
		if (Variables.startGame)
		{
			FindHiddenObjects();
			Win();
		}
	}

	void Win()
	{
		//to make sure the user is in the right game and to get in only one time
		if (GeneralSettings.gameNumberInLevel[0] == 3 && gameController.numberOfHiddenObjects == 8)
		{
			// The flag is cleared first so the reward and save happen only once.
			Variables.startGame = false;
			
			//calling the after win
			Invoke("CallFinishLevelHolder", 1.1f);

			//the player finished this game
			GeneralSettings.gameNumberInLevel[0]++;
			//add the coins he earned
			GeneralSettings.coins += GeneralSettings.coinsAddedOnEndOfLevel;
			//add the points he earned
			GeneralSettings.points[0] += gameController.pointsSum;
			
			//save
			PlayerPrefs.SetInt("levelOneGameNumber", GeneralSettings.gameNumberInLevel[0]);
			PlayerPrefs.SetInt("coins", GeneralSettings.coins);
			PlayerPrefs.SetInt("pointsInLevelOne", GeneralSettings.points[0]);
			PlayerPrefs.Save();
		}
	}

	/// <summary>
	/// This runs 1.1 seconds after the win, through Invoke by name.
	/// </summary>
	void CallFinishLevelHolder()
	{
		gameController.ResetCombo();

		gameController.menuManager.ShowMenu(gameController.menus.highScoreMenu);
		// RequireReceiver logs an error if the high score script lacks the method.
		this.gameObject.SetActive(false);
		//call the function
		gameController.scripts.highScoreScript.SendMessage("FinishHolderInHighScoreMenu", SendMessageOptions.RequireReceiver);
	}
	
	void FindHiddenObjects()
	{
		//to make sure the user in the right game
		if (GeneralSettings.gameNumberInLevel[0] == 3)
		{
			string result = gameController.RaycastFunct2D(Input.mousePosition);
			
			//for android
			if (Input.touchCount == 1)
			{
				if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
				{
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
								// The collider is disabled so the object can't be scored again.
								GameObject.Find(result).collider2D.enabled=false;
								gameController.numberOfHiddenObjects++;
								gameController.AddScore(pointsPerObject);
								// The object is looked up by the raycast's name, so names in the
								// scene must be unique.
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
	
	void SetBingo(string result)
	{
		stateInfo = gameController.bingos.bingoAnimator.GetCurrentAnimatorStateInfo(0);
		
		// If the bingo state is already playing, it is rewound to time 0 so it restarts.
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
