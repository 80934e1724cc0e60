/*
 * Runs the fifth hidden-object round of level ten. Start gives each object its translated word and
 * schedules StartGame, which builds and shuffles the controller's name-to-word dictionary and
 * fills the four item labels. While the shared Variables.startGame flag is set, Update checks each
 * frame for a tap on an object, scores it and tests for the win. Every method acts only when the
 * stored level-ten game number is 5, so other round scripts that share the same flag stay idle.
 * Win saves progress, and after a delay CallFinishLevelHolder hands over to the high score menu.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LevelTenGameFive : MonoBehaviour 
{
	public GameControllerLevelTen gameController;
	public GameObject[] hiddenObjectsInThisGame;
	/// <summary>
	/// Snapshot of the shuffled dictionary's keys; only its first four entries are read, to fill
	/// the item labels.
	/// </summary>
	private List<string> keys;
	private string key;
	private string value;
	/// <summary>
	/// Copied from GeneralSettings once in Start and passed to AddScore for every object found.
	/// </summary>
	private int pointsPerObject;
	/// <summary>
	/// Kept between calls only for the state comparison in SetBingo.
	/// </summary>
	private AnimatorStateInfo stateInfo;


	void Start()
	{
		
		pointsPerObject = GeneralSettings.POINTS_PER_OBJECT;
		// Words are assigned by array index, so the Inspector order of hiddenObjectsInThisGame
		// must match this list, and the array needs at least 12 elements or this throws.
		hiddenObjectsInThisGame[0].GetComponent<HiddenObject>().translatedWord = LanguageManager.apple;
		hiddenObjectsInThisGame[1].GetComponent<HiddenObject>().translatedWord = LanguageManager.watermelon;
		hiddenObjectsInThisGame[2].GetComponent<HiddenObject>().translatedWord = LanguageManager.ship;
		hiddenObjectsInThisGame[3].GetComponent<HiddenObject>().translatedWord = LanguageManager.clock;
		hiddenObjectsInThisGame[4].GetComponent<HiddenObject>().translatedWord = LanguageManager.helmetNew;
		hiddenObjectsInThisGame[5].GetComponent<HiddenObject>().translatedWord = LanguageManager.coconut;
		hiddenObjectsInThisGame[6].GetComponent<HiddenObject>().translatedWord = LanguageManager.hat;
		hiddenObjectsInThisGame[7].GetComponent<HiddenObject>().translatedWord = LanguageManager.spade;
		hiddenObjectsInThisGame[8].GetComponent<HiddenObject>().translatedWord = LanguageManager.carrots;
		hiddenObjectsInThisGame[9].GetComponent<HiddenObject>().translatedWord = LanguageManager.moon;
		hiddenObjectsInThisGame[10].GetComponent<HiddenObject>().translatedWord = LanguageManager.letterM;
		hiddenObjectsInThisGame[11].GetComponent<HiddenObject>().translatedWord = LanguageManager.arrow;

		// StartGame runs once, startGameTime seconds after Start.
		Invoke("StartGame", gameController.startGameTime);
	}

	void StartGame()
	{
		// With any other stored game number the round never starts, and no dictionary or labels
		// are set up.
		if(GeneralSettings.world2GameNumberInLevel[GeneralSettings.LEVEL_TEN] == 5)
		{
			Variables.startGame = true;
			
			for(int i = 0; i < hiddenObjectsInThisGame.Length; i++)
			{
				// All colliders are switched off first, so nothing can be tapped until the
				// controller turns colliders back on below.
				hiddenObjectsInThisGame[i].collider2D.enabled = false;
			}
			
			gameController.hiddenObjectsDictionary = new Dictionary<string, string>(hiddenObjectsInThisGame.Length);
			
			for(int i = 0; i < hiddenObjectsInThisGame.Length; i++)
			{
				
				// Dictionary.Add throws on a repeated key, so each hiddenObjectName in this round
				// must be unique.
				gameController.hiddenObjectsDictionary.Add(hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().hiddenObjectName, 
				                                           hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().translatedWord);
			}
			
			// The shuffled dictionary replaces the controller's reference, so key order from here
			// on is the random order.
			gameController.hiddenObjectsDictionary = Randomness.ShuffleStringsDictionary(gameController.hiddenObjectsDictionary);
			
			keys = new List<string>(gameController.hiddenObjectsDictionary.Keys);
			// Needs at least four entries; with 12 objects, the words of the first four shuffled
			// keys go to the four labels.
			gameController.items.item1text.text = gameController.hiddenObjectsDictionary[keys[0]];
			gameController.items.item2text.text = gameController.hiddenObjectsDictionary[keys[1]];
			gameController.items.item3text.text = gameController.hiddenObjectsDictionary[keys[2]];
			gameController.items.item4text.text = gameController.hiddenObjectsDictionary[keys[3]];
			
			for(int i = 0; i < GeneralSettings.NUMBER_OF_ITEMS; i++)
			{
				// Called NUMBER_OF_ITEMS times with no argument; which colliders come back on is
				// decided inside the controller.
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
		// The target of 12 matches the twelve words assigned in Start; once it is met, startGame
		// is cleared, so Update stops calling Win and this block runs only once.
		if(GeneralSettings.world2GameNumberInLevel[GeneralSettings.LEVEL_TEN] == 5 && gameController.numberOfHiddenObjects == 12)
		{
			Variables.startGame = false;
			
			Invoke("CallFinishLevelHolder", 1.1f);
			
			// Advanced before saving, so the stored levelTenGameNumber is the next round's number:
			// 5 becomes 6.
			GeneralSettings.world2GameNumberInLevel[GeneralSettings.LEVEL_TEN]++;
			
			GeneralSettings.coins += GeneralSettings.coinsAddedOnEndOfLevel;
			GeneralSettings.world2Points[GeneralSettings.LEVEL_TEN] += gameController.pointsSum;
			
			// Saved with PlayerPrefs.Save so the game number, coins and level points persist after
			// the app closes.
			PlayerPrefs.SetInt("levelTenGameNumber", GeneralSettings.world2GameNumberInLevel[GeneralSettings.LEVEL_TEN]);
			PlayerPrefs.SetInt("coins", GeneralSettings.coins);
			PlayerPrefs.SetInt("pointsInLevelTen", GeneralSettings.world2Points[GeneralSettings.LEVEL_TEN]);
			PlayerPrefs.Save();
			
		}
	}
	
	void CallFinishLevelHolder()
	{
		// Runs 1.1 seconds after the win and resets the combo before the menu switch.
		gameController.ResetCombo();
		
		gameController.menuManager.ShowMenu(gameController.menus.highScoreMenu);
		// Deactivating this object also stops its Update.
		gameObject.SetActive(false);
		// RequireReceiver makes Unity log an error if highScoreScript has no
		// FinishHolderInHighScoreMenu method.
		gameController.scripts.highScoreScript.SendMessage("FinishHolderInHighScoreMenu", SendMessageOptions.RequireReceiver);
	}
	
	void FindHiddenObjects()
	{
		if(GeneralSettings.world2GameNumberInLevel[GeneralSettings.LEVEL_TEN] == 5)
		{
			// Raycasts at the pointer position every frame, even when nothing is touched; the
			// result is an object name or a marker such as Background.
			string result = gameController.RaycastFunct2D(Input.mousePosition);
			
			// Only a single finger that lifts or is cancelled counts as a tap, and taps are
			// ignored while the zoomed image is being moved or zoomed.
			if (Input.touchCount == 1)
			{
				if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
				{	
					if(!Variables.isMovingZoomedImage && !Variables.isZooming)
					{
						if (result.Equals ("Background"))
						{
							gameController.WrongAnswer();
						}
						else
						{
							if( result.Equals (string.Empty) || result.Equals ("Buttons") || result.Equals("BuyCoins"))
							{	
								// Empty results and the UI areas are ignored; returning here also
								// skips ComboByTime for this frame.
								return;
							}
							else
							{
								// Any other name counts as a found object: its child
								// AnimationHolder plays, the bingo marker shows, and its collider
								// is turned off so the same object cannot be counted twice.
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
			
			// Runs every frame while the round is active, touch or not, except after the early
			// return above.
			gameController.ComboByTime();
		}
	}
	
	void SetBingo(string result)
	{		
		// Reads the state of layer 0 to see whether the bingo animation is already playing.
		stateInfo = gameController.bingos.bingoAnimator.GetCurrentAnimatorStateInfo(0);
		
		if(stateInfo.nameHash == gameController.bingos.bingoStateHash)
		{
			// If it is already in the bingo state, it restarts from normalized time 0 so a quick
			// second find replays it; otherwise a plain Play switches to it.
			gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash, -1, 0f);
		}
		
		else gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash);
		gameController.bingos.bingo.transform.position = GameObject.Find (result).transform.position;
		
		// Flags are tested from 2x upward and the first one set wins, so combo3x and combo4x both
		// true shows X3; with none set the text is X1.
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
