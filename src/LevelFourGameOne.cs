/*
 * Runs the four-object hidden-object round, which plays only while
 * GeneralSettings.gameNumberInLevel[5] equals 1. Start gives the objects their words and delays
 * StartGame by gameController.startGameTime seconds. StartGame registers the objects in the
 * controller's dictionary and fills all four item texts, so every target is listed from the start.
 * Update then checks taps and the win each frame while Variables.startGame is set. The win saves
 * progress as game 2 and opens the high score menu after 1.1 seconds.
 */
using UnityEngine;
using System.Collections.Generic; // Using for Lists
using UnityEngine.UI; // Using The Text Elements

public class LevelFourGameOne : MonoBehaviour 
{	
	public GameControllerLevelFour gameController;
	public GameObject[] hiddenObjectsInThisGame;
	private List<string> keys; // Using for keys Item One, Two, Three and Four.
	
	private string key;
	private string value;
	/// <summary>
	/// Points for one find, read from GeneralSettings.POINTS_PER_OBJECT when Start runs.
	/// </summary>
	private int pointsPerObject;
	private AnimatorStateInfo stateInfo;

	void Start()
	{				
		key = value = string.Empty;
		pointsPerObject = GeneralSettings.POINTS_PER_OBJECT;
		// Exactly indices 0 to 3 are used here, so the array needs at least four objects.
		hiddenObjectsInThisGame[0].GetComponent<HiddenObject>().translatedWord = LanguageManager.angels;
		hiddenObjectsInThisGame[1].GetComponent<HiddenObject>().translatedWord = LanguageManager.firelock;
		hiddenObjectsInThisGame[2].GetComponent<HiddenObject>().translatedWord = LanguageManager.car;
		hiddenObjectsInThisGame[3].GetComponent<HiddenObject>().translatedWord = LanguageManager.bread;

		Invoke("StartGame", gameController.startGameTime);
	}

	void StartGame()
	{					
		// Nothing is built unless saved progress for this level is at game one.
		if (GeneralSettings.gameNumberInLevel[5] == 1)
		{
			Variables.startGame = true;
			
			for (int i = 0; i < hiddenObjectsInThisGame.Length; i++)
				hiddenObjectsInThisGame[i].collider2D.enabled = false;

			// Duplicate hiddenObjectName values make Add throw ArgumentException partway through
			// setup.
			gameController.hiddenObjectsDictionary = new Dictionary<string, string>(hiddenObjectsInThisGame.Length);
			for (int i = 0; i < hiddenObjectsInThisGame.Length; i++)
			{
				gameController.hiddenObjectsDictionary.Add(
					hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().hiddenObjectName,
					hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().translatedWord);
			}
			gameController.hiddenObjectsDictionary = 
				Randomness.ShuffleStringsDictionary(gameController.hiddenObjectsDictionary);
			// With four objects, keys 0 to 3 cover every entry, in the returned dictionary's
			// order.
			keys = new List<string>(gameController.hiddenObjectsDictionary.Keys);
			
			gameController.items.item1text.text = gameController.hiddenObjectsDictionary[keys[0]];
			gameController.items.item2text.text = gameController.hiddenObjectsDictionary[keys[1]];
			gameController.items.item3text.text = gameController.hiddenObjectsDictionary[keys[2]];
			gameController.items.item4text.text = gameController.hiddenObjectsDictionary[keys[3]];

			for (int i = 0; i < GeneralSettings.NUMBER_OF_ITEMS; i++)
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
		// Four is the number of objects in this round. Each accepted tap raises the count by one.
		if (GeneralSettings.gameNumberInLevel[5] == 1 && gameController.numberOfHiddenObjects == 4)
		{			
			// Turning the shared flag off keeps Update from calling Win again, so coins are added
			// once.
			Variables.startGame = false;
			Invoke("CallFinishLevelHolder", 1.1f);

			// Game number 1 becomes 2, which ends this round's checks in this class.
			++GeneralSettings.gameNumberInLevel[5];
			GeneralSettings.coins += GeneralSettings.coinsAddedOnEndOfLevel;
			GeneralSettings.points[5] += gameController.pointsSum;

			PlayerPrefs.SetInt("levelFourGameNumber", GeneralSettings.gameNumberInLevel[5]);
			PlayerPrefs.SetInt("coins", GeneralSettings.coins);
			PlayerPrefs.SetInt("pointsInLevelFour", GeneralSettings.points[5]);
			PlayerPrefs.Save();
		}
	}

	void CallFinishLevelHolder()
	{
		gameController.ResetCombo();
		gameController.menuManager.ShowMenu (gameController.menus.highScoreMenu);
		// Deactivation stops this script's Update before the high score script is told to finish.
		gameObject.SetActive(false);
		gameController.scripts.highScoreScript.SendMessage("FinishHolderInHighScoreMenu");
	}

	void FindHiddenObjects()
	{		
		if (GeneralSettings.gameNumberInLevel[5] == 1)
		{			
			// Raycast results are read every frame but acted on only on a frame where one touch
			// ends or is canceled.
			string result = gameController.RaycastFunct2D(Input.mousePosition);
			
			if (Input.touchCount == 1)
			{
				if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled) 
				{
					// Touches that zoom or move the zoomed image are skipped.
					if (!Variables.isMovingZoomedImage && !Variables.isZooming)
					{
						if (result.Equals("Background"))
							gameController.WrongAnswer();
						else
						{
							// These results return early, skipping ComboByTime for the frame.
							if (result.Equals(string.Empty) || result.Equals("Buttons") || result.Equals("BuyCoins"))
								return;
							else
							{
								GameObject.Find(result + "/AnimationHolder").animation.Play();
								SetBingo(result);
								// The hit object's collider is switched off so that it cannot be
								// counted again.
								GameObject.Find(result).collider2D.enabled = false;
								
								++gameController.numberOfHiddenObjects;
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
			}
			// Called each frame of the round, not only on taps.
			gameController.ComboByTime();
		}
	} // End of FindHiddenObjects method

	void SetBingo(string result)
	{		
		stateInfo = gameController.bingos.bingoAnimator.GetCurrentAnimatorStateInfo(0);
		// A bingo already playing is restarted from time 0. Otherwise it is played normally.
		if (stateInfo.nameHash == gameController.bingos.bingoStateHash)
			gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash, -1, 0f);
		else gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash);
		gameController.bingos.bingo.transform.position = GameObject.Find(result).transform.position;

		// Picks the first true flag from 2x to 6x, or X1 if none is true. For example, combo2x and
		// combo6x together show X2.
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
