/*
 * Runs a timed hidden-object round of thirty-two objects, which plays only while
 * GeneralSettings.gameNumberInLevel[4] equals 1. Start assigns the words and delays
 * StartTimeAttackMode by gameControllerTA.startGameTime seconds. That method builds the
 * controller's dictionary, shows four item texts and sets Variables.startGame. Each frame under
 * that flag, Update handles a tap and then checks the timer. Unlike the counted rounds, this one
 * ends when gameControllerTA.TimeInt reaches 0, whatever the number found. The ending adds coins
 * and points and saves them without changing the game number, then opens the high score menu 1.1
 * seconds later.
 */
using UnityEngine;
using System.Collections.Generic; // Using for Lists
using UnityEngine.UI; // Using The Text Elements

public class LevelThreeTimeAttack : MonoBehaviour 
{	
	public GameControllerLevelThree gameControllerTA;
	public GameObject[] hiddenObjectsInThisGame;
	private List<string> keys; // Using for keys Item One, Two, Three and Four.

	private string key;
	private string value;
	/// <summary>
	/// Taken from GeneralSettings.POINTS_PER_OBJECT in Start and added through AddScore for each
	/// find.
	/// </summary>
	private int pointsPerObject;
	private AnimatorStateInfo stateInfo;

	void Start()
	{
		key = value = string.Empty;
		pointsPerObject = GeneralSettings.POINTS_PER_OBJECT;
		// Indices 0 to 31 are written, so the array needs at least thirty-two entries. A shorter
		// array throws here and the round is never scheduled.
		hiddenObjectsInThisGame[0].GetComponent<HiddenObject>().translatedWord = LanguageManager.horse;
		hiddenObjectsInThisGame[1].GetComponent<HiddenObject>().translatedWord = LanguageManager.eagle;
		hiddenObjectsInThisGame[2].GetComponent<HiddenObject>().translatedWord = LanguageManager.securityCamera;
		hiddenObjectsInThisGame[3].GetComponent<HiddenObject>().translatedWord = LanguageManager.clock;
		hiddenObjectsInThisGame[4].GetComponent<HiddenObject>().translatedWord = LanguageManager.sculpture;
		hiddenObjectsInThisGame[5].GetComponent<HiddenObject>().translatedWord = LanguageManager.fish;
		hiddenObjectsInThisGame[6].GetComponent<HiddenObject>().translatedWord = LanguageManager.fly;
		hiddenObjectsInThisGame[7].GetComponent<HiddenObject>().translatedWord = LanguageManager.frog;
		hiddenObjectsInThisGame[8].GetComponent<HiddenObject>().translatedWord = LanguageManager.tomato;
		hiddenObjectsInThisGame[9].GetComponent<HiddenObject>().translatedWord = LanguageManager.workBag;
		hiddenObjectsInThisGame[10].GetComponent<HiddenObject>().translatedWord = LanguageManager.cauliflower;
		hiddenObjectsInThisGame[11].GetComponent<HiddenObject>().translatedWord = LanguageManager.coconut;
		hiddenObjectsInThisGame[12].GetComponent<HiddenObject>().translatedWord = LanguageManager.dreamcatcher;
		hiddenObjectsInThisGame[13].GetComponent<HiddenObject>().translatedWord = LanguageManager.penguin;
		hiddenObjectsInThisGame[14].GetComponent<HiddenObject>().translatedWord = LanguageManager.skateboard;
		hiddenObjectsInThisGame[15].GetComponent<HiddenObject>().translatedWord = LanguageManager.hamburger;
		hiddenObjectsInThisGame[16].GetComponent<HiddenObject>().translatedWord = LanguageManager.clover;
		hiddenObjectsInThisGame[17].GetComponent<HiddenObject>().translatedWord = LanguageManager.ribbon;
		hiddenObjectsInThisGame[18].GetComponent<HiddenObject>().translatedWord = LanguageManager.glass;
		hiddenObjectsInThisGame[19].GetComponent<HiddenObject>().translatedWord = LanguageManager.bananas;
		hiddenObjectsInThisGame[20].GetComponent<HiddenObject>().translatedWord = LanguageManager.corn;
		hiddenObjectsInThisGame[21].GetComponent<HiddenObject>().translatedWord = LanguageManager.egg;
		hiddenObjectsInThisGame[22].GetComponent<HiddenObject>().translatedWord = LanguageManager.banjo;
		hiddenObjectsInThisGame[23].GetComponent<HiddenObject>().translatedWord = LanguageManager.shovel;
		hiddenObjectsInThisGame[24].GetComponent<HiddenObject>().translatedWord = LanguageManager.meat;
		hiddenObjectsInThisGame[25].GetComponent<HiddenObject>().translatedWord = LanguageManager.pizza;
		hiddenObjectsInThisGame[26].GetComponent<HiddenObject>().translatedWord = LanguageManager.tulip;
		hiddenObjectsInThisGame[27].GetComponent<HiddenObject>().translatedWord = LanguageManager.bottle;
		hiddenObjectsInThisGame[28].GetComponent<HiddenObject>().translatedWord = LanguageManager.airplane;
		hiddenObjectsInThisGame[29].GetComponent<HiddenObject>().translatedWord = LanguageManager.knightArmor;
		hiddenObjectsInThisGame[30].GetComponent<HiddenObject>().translatedWord = LanguageManager.iceCream;
		hiddenObjectsInThisGame[31].GetComponent<HiddenObject>().translatedWord = LanguageManager.rake;

		Invoke("StartTimeAttackMode", gameControllerTA.startGameTime);
	}

	void StartTimeAttackMode()
	{
		// Index 4 of gameNumberInLevel gates this mode. Setup happens only when it equals 1.
		if (GeneralSettings.gameNumberInLevel[4] == 1)
		{
			Variables.startGame = true;
			
			// All colliders are disabled before the dictionary is built. EnableCollider is then
			// called NUMBER_OF_ITEMS times on the controller.
			for (int i = 0; i < hiddenObjectsInThisGame.Length; i++)
				hiddenObjectsInThisGame[i].collider2D.enabled = false;

			// Keyed by hiddenObjectName, so two objects sharing a name make Add throw and stop
			// setup. Capacity is the array length.
			gameControllerTA.hiddenObjectsDictionary = new Dictionary<string, string>(hiddenObjectsInThisGame.Length);
			for (int i = 0; i < hiddenObjectsInThisGame.Length; i++)
			{
				gameControllerTA.hiddenObjectsDictionary.Add(
					hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().hiddenObjectName,
					hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().translatedWord);
			}
			gameControllerTA.hiddenObjectsDictionary = 
				Randomness.ShuffleStringsDictionary(gameControllerTA.hiddenObjectsDictionary);
			// Only the first four keys, in the returned dictionary's order, are shown at first.
			keys = new List<string>(gameControllerTA.hiddenObjectsDictionary.Keys);

			gameControllerTA.items.item1text.text = gameControllerTA.hiddenObjectsDictionary[keys[0]];
			gameControllerTA.items.item2text.text = gameControllerTA.hiddenObjectsDictionary[keys[1]];
			gameControllerTA.items.item3text.text = gameControllerTA.hiddenObjectsDictionary[keys[2]];
			gameControllerTA.items.item4text.text = gameControllerTA.hiddenObjectsDictionary[keys[3]];

			for (int i = 0; i < GeneralSettings.NUMBER_OF_ITEMS; i++)
				gameControllerTA.EnableCollider();
		}
	}

	void Update()
	{
		if (Variables.startGame)
		{
			FindHiddenObjects();
			WinTimeAttack();
		}
	}

	// When timer ends, the player wins and gets extra coins.
	void WinTimeAttack()
	{
		// The round ends only when TimeInt equals 0 exactly. numberOfHiddenObjects is raised per
		// find but plays no part in ending this mode.
		if (GeneralSettings.gameNumberInLevel[4] == 1 && gameControllerTA.TimeInt == 0)
		{
			print("time int < 0");

			// The game number is not changed here, so clearing this flag is what stops Update from
			// paying the reward again on every frame while TimeInt stays 0.
			Variables.startGame = false;
			Invoke("CallFinishLevelHolder", 1.1f);

			// Coins and the points of index 4 are saved under their own keys, separate from level
			// four's points.
			GeneralSettings.coins += GeneralSettings.coinsAddedOnEndOfLevel;
			GeneralSettings.points[4] += gameControllerTA.pointsSum;

			PlayerPrefs.SetInt("coins", GeneralSettings.coins);
			PlayerPrefs.SetInt("pointsInLevelThreeTA", GeneralSettings.points[4]);
			PlayerPrefs.Save();
		}
	}

	void CallFinishLevelHolder()
	{
		gameControllerTA.ResetCombo();
		gameControllerTA.menuManager.ShowMenu (gameControllerTA.menus.highScoreMenu);
		// This object is deactivated, which stops its Update, before the high score script gets
		// its message.
		gameObject.SetActive(false);
		gameControllerTA.scripts.highScoreScript.SendMessage("FinishHolderInHighScoreMenu");
	}

	void FindHiddenObjects()
	{
		if (GeneralSettings.gameNumberInLevel[4] == 1)
		{
			// The raycast is done each frame, but the result only matters on a frame where one
			// touch has ended or been canceled.
			string result = gameControllerTA.RaycastFunct2D(Input.mousePosition);
			
			if (Input.touchCount == 1)
			{
				if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled) 
				{
					// A touch used for zooming or dragging the zoomed image is not judged.
					if (!Variables.isMovingZoomedImage && !Variables.isZooming)
					{
						// A background hit calls WrongAnswer and awards nothing.
						if (result.Equals("Background"))
							gameControllerTA.WrongAnswer();
						else
						{
							// An empty result or a UI name returns at once, so ComboByTime is
							// skipped for that frame.
							if (result.Equals(string.Empty) || result.Equals("Buttons") || result.Equals("BuyCoins"))
								return;
							else
							{
								// Any other name must match an object with an AnimationHolder
								// child. If Find returns null, the access throws.
								GameObject.Find(result + "/AnimationHolder").animation.Play();
								SetBingo(result);
								// The collider goes off at once so this object can't score twice.
								GameObject.Find(result).collider2D.enabled = false;
								
								// The count keeps rising with finds, but only the timer ends this
								// round.
								++gameControllerTA.numberOfHiddenObjects;
								gameControllerTA.AddScore(pointsPerObject);
								key = GameObject.Find(result).GetComponent<HiddenObject>().hiddenObjectName;
								value = GameObject.Find(result).GetComponent<HiddenObject>().translatedWord;
								gameControllerTA.ChangeObjectInList(key, value);

								gameControllerTA.FillCombo();
								gameControllerTA.ResetWrongAnswers();
								gameControllerTA.DisableHint();
							}
						}
					}
				}
			}
			// Runs every frame of the round unless the early return above fired.
			gameControllerTA.ComboByTime();
		}
	} // End of FindHiddenObjects method

	void SetBingo(string result)
	{
		stateInfo = gameControllerTA.bingos.bingoAnimator.GetCurrentAnimatorStateInfo(0);
		// Restarts bingo from normalized time 0 when it is already the current state on layer 0.
		// Otherwise it plays it.
		if (stateInfo.nameHash == gameControllerTA.bingos.bingoStateHash)
			gameControllerTA.bingos.bingoAnimator.Play(gameControllerTA.bingos.bingoStateHash, -1, 0f);
		else gameControllerTA.bingos.bingoAnimator.Play(gameControllerTA.bingos.bingoStateHash);
		// The bingo effect appears at the found object's position.
		gameControllerTA.bingos.bingo.transform.position = GameObject.Find(result).transform.position;

		// The first true flag from 2x to 6x decides the label, with X1 when none is set. For
		// example, combo5x and combo6x together show X5.
		if (gameControllerTA.combos.combo2x)
			gameControllerTA.bingos.bingoMultiplierText.text = "X2";
		else if (gameControllerTA.combos.combo3x)
			gameControllerTA.bingos.bingoMultiplierText.text = "X3";
		else if (gameControllerTA.combos.combo4x)
			gameControllerTA.bingos.bingoMultiplierText.text = "X4";
		else if (gameControllerTA.combos.combo5x)
			gameControllerTA.bingos.bingoMultiplierText.text = "X5";
		else if (gameControllerTA.combos.combo6x)
			gameControllerTA.bingos.bingoMultiplierText.text = "X6";
		else
			gameControllerTA.bingos.bingoMultiplierText.text = "X1";
	}
}
