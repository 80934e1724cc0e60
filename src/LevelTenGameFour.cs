/*
 * Runs the fourth hidden-object round of level ten, with ten objects. Start assigns the translated
 * words and schedules StartGame, which builds and shuffles the controller's name-to-word
 * dictionary and fills the four item labels. While the shared Variables.startGame flag is set,
 * Update handles taps and checks for the win every frame. Every method is guarded by the stored
 * level-ten game number being 4, so this script stays idle during other rounds. On the win,
 * progress is saved and the high score menu follows after a delay.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LevelTenGameFour : MonoBehaviour 
{
	public GameControllerLevelTen gameController;
	public GameObject[] hiddenObjectsInThisGame;
	/// <summary>
	/// Shuffled key order; its first four entries pick the words shown in the item labels.
	/// </summary>
	private List<string> keys;
	private string key;
	private string value;
	/// <summary>
	/// Taken from GeneralSettings in Start and added through AddScore for each find.
	/// </summary>
	private int pointsPerObject;
	/// <summary>
	/// Held only for SetBingo's check of the current animator state.
	/// </summary>
	private AnimatorStateInfo stateInfo;
	
	
	void Start()
	{		
		pointsPerObject = GeneralSettings.POINTS_PER_OBJECT;
		// Index order must match the Inspector order of hiddenObjectsInThisGame, and the array
		// needs at least 10 elements.
		hiddenObjectsInThisGame[0].GetComponent<HiddenObject>().translatedWord = LanguageManager.bat;
		hiddenObjectsInThisGame[1].GetComponent<HiddenObject>().translatedWord = LanguageManager.pliers;
		hiddenObjectsInThisGame[2].GetComponent<HiddenObject>().translatedWord = LanguageManager.watermelon;
		hiddenObjectsInThisGame[3].GetComponent<HiddenObject>().translatedWord = LanguageManager.ship;
		hiddenObjectsInThisGame[4].GetComponent<HiddenObject>().translatedWord = LanguageManager.chair;
		hiddenObjectsInThisGame[5].GetComponent<HiddenObject>().translatedWord = LanguageManager.Bracelet;
		hiddenObjectsInThisGame[6].GetComponent<HiddenObject>().translatedWord = LanguageManager.broccoli;
		hiddenObjectsInThisGame[7].GetComponent<HiddenObject>().translatedWord = LanguageManager.frog;
		hiddenObjectsInThisGame[8].GetComponent<HiddenObject>().translatedWord = LanguageManager.Funnel;
		hiddenObjectsInThisGame[9].GetComponent<HiddenObject>().translatedWord = LanguageManager.vase;
		
		// Delays the round setup by the controller's startGameTime seconds.
		Invoke("StartGame", gameController.startGameTime);
	}

	void StartGame()
	{
		// Only round 4 sets anything up; any other stored number leaves this method doing nothing.
		if(GeneralSettings.world2GameNumberInLevel[GeneralSettings.LEVEL_TEN] == 4)
		{
			Variables.startGame = true;
			
			for(int i = 0; i < hiddenObjectsInThisGame.Length; i++)
			{
				// Every object starts untappable until the controller re-enables colliders below.
				hiddenObjectsInThisGame[i].collider2D.enabled = false;
			}
			
			gameController.hiddenObjectsDictionary = new Dictionary<string, string>(hiddenObjectsInThisGame.Length);
			
			for(int i = 0; i < hiddenObjectsInThisGame.Length; i++)
			{
				// Dictionary.Add throws on a duplicate hiddenObjectName, so names in this round
				// must differ.
				gameController.hiddenObjectsDictionary.Add(hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().hiddenObjectName, 
				                                           hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().translatedWord);
				
			}
			
			// The controller now holds the shuffled dictionary, and its key order is random.
			gameController.hiddenObjectsDictionary = Randomness.ShuffleStringsDictionary(gameController.hiddenObjectsDictionary);

			keys = new List<string>(gameController.hiddenObjectsDictionary.Keys);
			// Requires at least four entries; with ten objects, four of the ten words are shown.
			gameController.items.item1text.text = gameController.hiddenObjectsDictionary[keys[0]];
			gameController.items.item2text.text = gameController.hiddenObjectsDictionary[keys[1]];
			gameController.items.item3text.text = gameController.hiddenObjectsDictionary[keys[2]];
			gameController.items.item4text.text = gameController.hiddenObjectsDictionary[keys[3]];

			for(int i = 0; i < GeneralSettings.NUMBER_OF_ITEMS; i++)
			{
				// Logs once per iteration, giving NUMBER_OF_ITEMS identical lines.
				Debug.Log ("Enable colliders.");
				gameController.EnableCollider();
			}
		}
	}
	
	void Update()
	{
		if(Variables.startGame)
		{
			FindHiddenObjects();
			Win();
		}
	}
	
	void Win()
	{
		// Ten finds matches the ten words set in Start; clearing startGame stops Update, so the
		// saving below happens once.
		if(GeneralSettings.world2GameNumberInLevel[GeneralSettings.LEVEL_TEN] == 4 && gameController.numberOfHiddenObjects == 10)
		{
			Variables.startGame = false;
			
			Invoke("CallFinishLevelHolder", 1.1f);

			// Incremented before saving, so 4 is stored as 5 and the next round is the one that
			// starts later.
			GeneralSettings.world2GameNumberInLevel[GeneralSettings.LEVEL_TEN]++;
			
			GeneralSettings.coins += GeneralSettings.coinsAddedOnEndOfLevel;
			GeneralSettings.world2Points[GeneralSettings.LEVEL_TEN] += gameController.pointsSum;
			
			// PlayerPrefs.Save writes the game number, coins and level-ten points to storage.
			PlayerPrefs.SetInt("levelTenGameNumber", GeneralSettings.world2GameNumberInLevel[GeneralSettings.LEVEL_TEN]);
			PlayerPrefs.SetInt("coins", GeneralSettings.coins);
			PlayerPrefs.SetInt("pointsInLevelTen", GeneralSettings.world2Points[GeneralSettings.LEVEL_TEN]);
			PlayerPrefs.Save();
			
		}
	}
	
	void CallFinishLevelHolder()
	{
		// Called 1.1 seconds after the win; the combo is reset before the high score menu is
		// shown.
		gameController.ResetCombo();
		
		gameController.menuManager.ShowMenu(gameController.menus.highScoreMenu);
		// Turning this object off also ends its Update calls.
		gameObject.SetActive(false);
		// With RequireReceiver, Unity logs an error if highScoreScript lacks
		// FinishHolderInHighScoreMenu.
		gameController.scripts.highScoreScript.SendMessage("FinishHolderInHighScoreMenu", SendMessageOptions.RequireReceiver);
	}
	
	void FindHiddenObjects()
	{
		if(GeneralSettings.world2GameNumberInLevel[GeneralSettings.LEVEL_TEN] == 4)
		{
			// The raycast runs each frame at the pointer position, whether or not a touch is in
			// progress.
			string result = gameController.RaycastFunct2D(Input.mousePosition);

			// Only a single finger that ends or is cancelled is handled, and never while the
			// zoomed image is moving or zooming.
			if (Input.touchCount == 1)
			{
				if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
				{	
					if(!Variables.isMovingZoomedImage && !Variables.isZooming)
					{
						if (result.Equals ("Background"))
						{
							// A tap on the background is a miss.
							gameController.WrongAnswer();
						}
						else
						{
							if( result.Equals (string.Empty) || result.Equals ("Buttons") || result.Equals("BuyCoins"))
							{	
								// Empty results and the button areas are ignored; the return also
								// skips ComboByTime this frame.
								return;
							}
							else
							{
								// Any other name is a find: its child AnimationHolder animates and
								// its collider is disabled so it cannot be counted again.
								GameObject.Find (result + "/AnimationHolder").animation.Play();
								SetBingo(result);
								GameObject.Find (result).collider2D.enabled = false;
								gameController.numberOfHiddenObjects++;
								gameController.AddScore(pointsPerObject);
								key = GameObject.Find (result).GetComponent<HiddenObject>().hiddenObjectName;
								value = GameObject.Find (result).GetComponent<HiddenObject>().translatedWord;
								gameController.ChangeObjectInList(key, value);
								gameController.FillCombo();
								gameController.ResetWrongAnswers();
								gameController.DisableHint();
							}
						}
					}
				}
			}
			
			// Called every active frame unless the early return above was taken.
			gameController.ComboByTime();
		}
	}
	
	void SetBingo(string result)
	{		
		stateInfo = gameController.bingos.bingoAnimator.GetCurrentAnimatorStateInfo(0);
		
		// If the animator is already in the bingo state, it restarts from time 0; otherwise a
		// plain Play enters it.
		if(stateInfo.nameHash == gameController.bingos.bingoStateHash)
		{
			gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash, -1, 0f);
		}
		
		else gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash);
		// Places the bingo marker at the found object.
		gameController.bingos.bingo.transform.position = GameObject.Find (result).transform.position;
		
		// The first true flag from 2x to 6x sets the text, and X1 is the fallback when none is
		// set.
		if(gameController.combos.combo2x)
		{
			gameController.bingos.bingoMultiplierText.text = "X2";	
		}
		else if(gameController.combos.combo3x)
		{
			gameController.bingos.bingoMultiplierText.text = "X3";	
		}
		else if(gameController.combos.combo4x)
		{
			gameController.bingos.bingoMultiplierText.text = "X4";	
		}
		else if(gameController.combos.combo5x)
		{
			gameController.bingos.bingoMultiplierText.text = "X5";	
		}
		else if(gameController.combos.combo6x)
		{
			gameController.bingos.bingoMultiplierText.text = "X6";	
		}
		else
		{
			gameController.bingos.bingoMultiplierText.text = "X1";	
		}
	}
}
