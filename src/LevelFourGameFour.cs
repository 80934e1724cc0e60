/*
 * Runs the ten-object hidden-object round that is live while GeneralSettings.gameNumberInLevel[5]
 * equals 4. Start assigns translated words and schedules StartGame after
 * gameController.startGameTime seconds. StartGame builds the controller's dictionary, shows four
 * item texts and raises the shared Variables.startGame flag. Each frame under that flag, Update
 * checks for a tap first and for a win second. Win moves the saved game number on to 5 and pays
 * coins and points. A delayed CallFinishLevelHolder then opens the high score menu and deactivates
 * this object.
 */
using UnityEngine;
using System.Collections.Generic; // Using for Lists

public class LevelFourGameFour : MonoBehaviour 
{	
	public GameControllerLevelFour gameController;
	public GameObject[] hiddenObjectsInThisGame;
	private List<string> keys; // Using for keys Item One, Two, Three and Four.
	
	private string key;
	private string value;
	/// <summary>
	/// Set in Start from GeneralSettings.POINTS_PER_OBJECT; every correct tap adds this amount
	/// through AddScore.
	/// </summary>
	private int pointsPerObject;
	private AnimatorStateInfo stateInfo;

	void Start()
	{
		key = value = string.Empty;
		pointsPerObject = GeneralSettings.POINTS_PER_OBJECT;
		// Indices 0 to 9 are written, so the array must hold at least ten objects. Missing slots
		// throw here, before StartGame is scheduled.
		hiddenObjectsInThisGame[0].GetComponent<HiddenObject>().translatedWord = LanguageManager.whiteRoses;
		hiddenObjectsInThisGame[1].GetComponent<HiddenObject>().translatedWord = LanguageManager.anchor;
		hiddenObjectsInThisGame[2].GetComponent<HiddenObject>().translatedWord = LanguageManager.target;
		hiddenObjectsInThisGame[3].GetComponent<HiddenObject>().translatedWord = LanguageManager.handGrenade;
		hiddenObjectsInThisGame[4].GetComponent<HiddenObject>().translatedWord = LanguageManager.coins;
		hiddenObjectsInThisGame[5].GetComponent<HiddenObject>().translatedWord = LanguageManager.cocktail;
		hiddenObjectsInThisGame[6].GetComponent<HiddenObject>().translatedWord = LanguageManager.drum;
		hiddenObjectsInThisGame[7].GetComponent<HiddenObject>().translatedWord = LanguageManager.book;
		hiddenObjectsInThisGame[8].GetComponent<HiddenObject>().translatedWord = LanguageManager.butterfly;
		hiddenObjectsInThisGame[9].GetComponent<HiddenObject>().translatedWord = LanguageManager.wreath;
		
		Invoke("StartGame", gameController.startGameTime);
	}
	
	void StartGame()
	{			
		// The whole setup is skipped unless saved progress is at game four.
		if (GeneralSettings.gameNumberInLevel[5] == 4)
		{
			Variables.startGame = true;
			
			for (int i = 0; i < hiddenObjectsInThisGame.Length; i++)
				hiddenObjectsInThisGame[i].collider2D.enabled = false;

			// Capacity matches the array length. A repeated hiddenObjectName makes Add throw and
			// leaves the round unbuilt.
			gameController.hiddenObjectsDictionary = new Dictionary<string, string>(hiddenObjectsInThisGame.Length);
			for (int i = 0; i < hiddenObjectsInThisGame.Length; i++)
			{
				gameController.hiddenObjectsDictionary.Add(
					hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().hiddenObjectName,
					hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().translatedWord);
			}
			gameController.hiddenObjectsDictionary = 
				Randomness.ShuffleStringsDictionary(gameController.hiddenObjectsDictionary);
			// The first four keys in the returned dictionary's enumeration order give the item
			// texts, which needs at least four entries.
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
		// Ten equals the number of objects worded in Start. The counter is raised only by accepted
		// taps in FindHiddenObjects.
		if (GeneralSettings.gameNumberInLevel[5] == 4 && gameController.numberOfHiddenObjects == 10)
		{			
			// Clearing Variables.startGame halts both per-frame calls in Update, so the payout
			// below happens once.
			Variables.startGame = false;
			Invoke("CallFinishLevelHolder", 1.1f);

			// Game four becomes game five here, after which this class's checks on value 4 all
			// fail.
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
		// After this, Update on this object no longer runs; the high score script is then sent its
		// message.
		gameObject.SetActive(false);
		gameController.scripts.highScoreScript.SendMessage("FinishHolderInHighScoreMenu");
	}

	void FindHiddenObjects()
	{		
		if (GeneralSettings.gameNumberInLevel[5] == 4)
		{		
			// The raycast is taken every frame, but its result is used only when exactly one touch
			// has ended or been canceled.
			string result = gameController.RaycastFunct2D(Input.mousePosition);
			
			if (Input.touchCount == 1)
			{
				if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled) 
				{
					// A touch that was zooming or dragging the zoomed image does not count as a
					// guess.
					if (!Variables.isMovingZoomedImage && !Variables.isZooming)
					{
						if (result.Equals("Background"))
							gameController.WrongAnswer();
						else
						{
							// Empty or UI hits leave the method, which skips ComboByTime too.
							if (result.Equals(string.Empty) || result.Equals("Buttons") || result.Equals("BuyCoins"))
								return;
							else
							{
								// The result must name an existing object with an AnimationHolder
								// child. Otherwise Find gives null and the call throws.
								GameObject.Find(result + "/AnimationHolder").animation.Play();
								SetBingo(result);
								// Disabling the collider right away keeps a found object from
								// being counted twice.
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
			// Runs every frame of the round unless the early return above was taken.
			gameController.ComboByTime();
		}
	} // End of FindHiddenObjects method

	void SetBingo(string result)
	{			
		stateInfo = gameController.bingos.bingoAnimator.GetCurrentAnimatorStateInfo(0);
		// If the bingo state is already current on layer 0, it restarts at normalized time 0.
		// Otherwise it is just played.
		if (stateInfo.nameHash == gameController.bingos.bingoStateHash)
			gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash, -1, 0f);
		else gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash);
		gameController.bingos.bingo.transform.position = GameObject.Find(result).transform.position;
		
		// The first set flag from 2x to 6x sets the label, and X1 is shown when none is set. For
		// example, combo4x alone shows X4.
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
