/*
 * Runs the first hidden-object round of level ten, with four objects. Start assigns translated
 * words and schedules StartGame, which builds and shuffles the controller's name-to-word
 * dictionary and shows the words in the four item labels. Each frame while Variables.startGame is
 * set, taps are resolved into finds or misses and the win is checked. All logic is gated on the
 * stored level-ten game number being 1. The win saves progress and later switches to the high
 * score menu.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LevelTenGameOne : MonoBehaviour 
{
	public GameControllerLevelTen gameController;
	public GameObject[] hiddenObjectsInThisGame;
	/// <summary>
	/// Keys of the shuffled dictionary, read by index to fill the labels.
	/// </summary>
	private List<string> keys;
	private string key;
	private string value;
	/// <summary>
	/// Set once in Start from GeneralSettings.
	/// </summary>
	private int pointsPerObject;
	/// <summary>
	/// Used only by SetBingo to compare the animator's current state.
	/// </summary>
	private AnimatorStateInfo stateInfo;


	void Start()
	{
		// key and value start empty rather than null until the first find overwrites them.
		key = value = string.Empty;		
		pointsPerObject = GeneralSettings.POINTS_PER_OBJECT;
		// Entries match array indices, so the Inspector order must follow this list; at least four
		// elements are needed.
		hiddenObjectsInThisGame[0].GetComponent<HiddenObject>().translatedWord = LanguageManager.radio;
		hiddenObjectsInThisGame[1].GetComponent<HiddenObject>().translatedWord = LanguageManager.butterfly;
		hiddenObjectsInThisGame[2].GetComponent<HiddenObject>().translatedWord = LanguageManager.starfish;
		hiddenObjectsInThisGame[3].GetComponent<HiddenObject>().translatedWord = LanguageManager.MovieProjector;

		// StartGame runs after startGameTime seconds.
		Invoke("StartGame", gameController.startGameTime);
	}

	void StartGame()
	{		
		// Setup happens only for round 1.
		if(GeneralSettings.world2GameNumberInLevel[GeneralSettings.LEVEL_TEN] == 1)
		{
			Variables.startGame = true;
			
			for(int i = 0; i < hiddenObjectsInThisGame.Length; i++)
			{
				// Colliders are disabled up front and re-enabled through the controller below.
				hiddenObjectsInThisGame[i].collider2D.enabled = false;
			}
			
			gameController.hiddenObjectsDictionary = new Dictionary<string, string>(hiddenObjectsInThisGame.Length);
			
			for(int i = 0; i < hiddenObjectsInThisGame.Length; i++)
			{
				// A duplicate hiddenObjectName would make Add throw.
				gameController.hiddenObjectsDictionary.Add(hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().hiddenObjectName, 
				                                           hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().translatedWord);
			}
			
			// The shuffle returns a dictionary that replaces the controller's reference.
			gameController.hiddenObjectsDictionary = Randomness.ShuffleStringsDictionary(gameController.hiddenObjectsDictionary);
			
			keys = new List<string>(gameController.hiddenObjectsDictionary.Keys);
			// With exactly four objects, the shuffle only changes which label shows which word;
			// all four words are listed.
			gameController.items.item1text.text = gameController.hiddenObjectsDictionary[keys[0]];
			gameController.items.item2text.text = gameController.hiddenObjectsDictionary[keys[1]];
			gameController.items.item3text.text = gameController.hiddenObjectsDictionary[keys[2]];
			gameController.items.item4text.text = gameController.hiddenObjectsDictionary[keys[3]];
			
			for(int i = 0; i < GeneralSettings.NUMBER_OF_ITEMS; i++)
			{
				// Repeats EnableCollider NUMBER_OF_ITEMS times; the controller decides what each
				// call enables.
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
		// The four finds match the four words set in Start; clearing startGame keeps this block
		// from running again.
		if(GeneralSettings.world2GameNumberInLevel[GeneralSettings.LEVEL_TEN] == 1 && gameController.numberOfHiddenObjects == 4)
		{
			Variables.startGame = false;	
			
			Invoke("CallFinishLevelHolder", 1.1f);
			
			// Incremented before saving, so round 1 is stored as 2.
			GeneralSettings.world2GameNumberInLevel[GeneralSettings.LEVEL_TEN]++;
			
			GeneralSettings.coins += GeneralSettings.coinsAddedOnEndOfLevel;
			GeneralSettings.world2Points[GeneralSettings.LEVEL_TEN] += gameController.pointsSum;
			
			// The game number, coins and points are persisted through PlayerPrefs.
			PlayerPrefs.SetInt("levelTenGameNumber", GeneralSettings.world2GameNumberInLevel[GeneralSettings.LEVEL_TEN]);
			PlayerPrefs.SetInt("coins", GeneralSettings.coins);
			PlayerPrefs.SetInt("pointsInLevelTen", GeneralSettings.world2Points[GeneralSettings.LEVEL_TEN]);
			PlayerPrefs.Save();
			
		}
	}

	void CallFinishLevelHolder()
	{
		// Runs 1.1 seconds after the win: it resets the combo, shows the high score menu and
		// deactivates this object.
		gameController.ResetCombo();

		gameController.menuManager.ShowMenu(gameController.menus.highScoreMenu);
		gameObject.SetActive(false);
		// RequireReceiver causes a logged error if the receiver method is missing.
		gameController.scripts.highScoreScript.SendMessage("FinishHolderInHighScoreMenu", SendMessageOptions.RequireReceiver);
	}

	void FindHiddenObjects()
	{
		if(GeneralSettings.world2GameNumberInLevel[GeneralSettings.LEVEL_TEN] == 1)
		{
			// The pointer is raycast every frame, even without a touch.
			string result = gameController.RaycastFunct2D(Input.mousePosition);

			if (Input.touchCount == 1)
			{
				// Only a single ending or cancelled touch is handled, and not while the zoomed
				// image is moving or zooming.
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
								// Empty or UI results are ignored, and ComboByTime is skipped for
								// this frame.
								return;
							}
							else
							{
								// A named object counts as found: it animates, shows the bingo
								// marker and loses its collider so it cannot be counted twice.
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
			
			// Runs on each active frame except after the return above.
			gameController.ComboByTime();
		}
	}
	
	void SetBingo(string result)
	{		
		stateInfo = gameController.bingos.bingoAnimator.GetCurrentAnimatorStateInfo(0);
		
		// If the bingo state is already playing, it restarts from time 0; otherwise it is entered
		// with a plain Play.
		if(stateInfo.nameHash == gameController.bingos.bingoStateHash)
		{
			gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash, -1, 0f);
		}
		
		else gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash);
		gameController.bingos.bingo.transform.position = GameObject.Find (result).transform.position;
		
		// The first set flag from 2x to 6x decides the label, and X1 is shown when none is set.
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
