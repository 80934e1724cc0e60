/*
 * Runs one hidden-object round of twelve objects, which plays only while
 * GeneralSettings.gameNumberInLevel[5] equals 5. Start gives each object its translated word and
 * schedules StartGame after gameController.startGameTime seconds. StartGame fills gameController's
 * name-to-word dictionary and the four item texts, then sets the shared Variables.startGame flag.
 * While that flag is set, Update calls FindHiddenObjects and then Win each frame, so a find
 * counted in a frame is seen by Win in that same frame. Win saves progress, coins and points, and
 * 1.1 seconds later CallFinishLevelHolder hands over to the high score menu.
 */
using UnityEngine;
using System.Collections.Generic; // Using for Lists

public class LevelFourGameFive : MonoBehaviour 
{	
	public GameControllerLevelFour gameController;
	public GameObject[] hiddenObjectsInThisGame;
	private List<string> keys; // Using for keys Item One, Two, Three and Four.

	private string key;
	private string value;
	/// <summary>
	/// Read once in Start from GeneralSettings.POINTS_PER_OBJECT and passed to AddScore on every
	/// accepted find.
	/// </summary>
	private int pointsPerObject;
	/// <summary>
	/// Reused by SetBingo to read the bingo Animator's current state on layer 0.
	/// </summary>
	private AnimatorStateInfo stateInfo;

	void Start()
	{		
		key = value = string.Empty;
		pointsPerObject = GeneralSettings.POINTS_PER_OBJECT;
		// Slots are fixed by index, so the array needs at least twelve entries in this order. A
		// shorter array throws IndexOutOfRangeException here, and then StartGame is never
		// scheduled.
		hiddenObjectsInThisGame[0].GetComponent<HiddenObject>().translatedWord = LanguageManager.faucet;
		hiddenObjectsInThisGame[1].GetComponent<HiddenObject>().translatedWord = LanguageManager.mask;
		hiddenObjectsInThisGame[2].GetComponent<HiddenObject>().translatedWord = LanguageManager.comb;
		hiddenObjectsInThisGame[3].GetComponent<HiddenObject>().translatedWord = LanguageManager.key;
		hiddenObjectsInThisGame[4].GetComponent<HiddenObject>().translatedWord = LanguageManager.shovel;
		hiddenObjectsInThisGame[5].GetComponent<HiddenObject>().translatedWord = LanguageManager.lobster;
		hiddenObjectsInThisGame[6].GetComponent<HiddenObject>().translatedWord = LanguageManager.handGrenade;
		hiddenObjectsInThisGame[7].GetComponent<HiddenObject>().translatedWord = LanguageManager.spyglass;
		hiddenObjectsInThisGame[8].GetComponent<HiddenObject>().translatedWord = LanguageManager.heart;
		hiddenObjectsInThisGame[9].GetComponent<HiddenObject>().translatedWord = LanguageManager.billiardBall;
		hiddenObjectsInThisGame[10].GetComponent<HiddenObject>().translatedWord = LanguageManager.book;
		hiddenObjectsInThisGame[11].GetComponent<HiddenObject>().translatedWord = LanguageManager.saber;
				
		Invoke("StartGame", gameController.startGameTime);
	}
	
	void StartGame()
	{			
		// The round is built only when saved progress points at game five. Otherwise nothing is
		// set up and Variables.startGame is left as it was.
		if (GeneralSettings.gameNumberInLevel[5] == 5)
		{
			Variables.startGame = true;
			
			// Every listed collider goes off first. After that, EnableCollider is called on the
			// controller NUMBER_OF_ITEMS times.
			for (int i = 0; i < hiddenObjectsInThisGame.Length; i++)
				hiddenObjectsInThisGame[i].collider2D.enabled = false;

			// Keys are hiddenObjectName values. Two objects with the same name make Add throw
			// ArgumentException, which stops the rest of the setup.
			gameController.hiddenObjectsDictionary = new Dictionary<string, string>(hiddenObjectsInThisGame.Length);
			for (int i = 0; i < hiddenObjectsInThisGame.Length; i++)
			{
				gameController.hiddenObjectsDictionary.Add(
					hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().hiddenObjectName,
					hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().translatedWord);
			}
			gameController.hiddenObjectsDictionary = 
				Randomness.ShuffleStringsDictionary(gameController.hiddenObjectsDictionary);
			// Keys come in the order the returned dictionary enumerates them, and the first four
			// fill the item texts. With fewer than four entries, the list indexer throws
			// ArgumentOutOfRangeException.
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
		// Twelve matches the twelve objects given words in Start. The count rises by one for each
		// accepted tap in FindHiddenObjects.
		if (GeneralSettings.gameNumberInLevel[5] == 5 && gameController.numberOfHiddenObjects == 12)
		{			
			// Clearing the shared flag stops Update from calling FindHiddenObjects and Win again,
			// so the reward below is paid once.
			Variables.startGame = false;
			Invoke("CallFinishLevelHolder", 1.1f);

			// Moving the game number from 5 to 6 also makes every game-five check in this class
			// false from now on.
			++GeneralSettings.gameNumberInLevel[5];
			GeneralSettings.coins += GeneralSettings.coinsAddedOnEndOfLevel;
			GeneralSettings.points[5] += gameController.pointsSum;

			// Progress is saved at once, before the delayed switch to the high score menu.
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
		// Deactivating this object stops its Update calls before the high score script is sent its
		// message.
		gameObject.SetActive(false);
		gameController.scripts.highScoreScript.SendMessage("FinishHolderInHighScoreMenu");
	}

	void FindHiddenObjects()
	{		
		if (GeneralSettings.gameNumberInLevel[5] == 5)
		{			
			// The raycast runs every frame at the pointer position, but its result is used only on
			// a frame where a single touch ends or is canceled.
			string result = gameController.RaycastFunct2D(Input.mousePosition);
			
			if (Input.touchCount == 1)
			{
				if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled) 
				{
					// A touch that ends a zoom or a drag of the zoomed image is ignored, so
					// panning never counts as a guess.
					if (!Variables.isMovingZoomedImage && !Variables.isZooming)
					{
						if (result.Equals("Background"))
							gameController.WrongAnswer();
						else
						{
							// An empty result or a UI name returns at once, which also skips
							// ComboByTime for that frame.
							if (result.Equals(string.Empty) || result.Equals("Buttons") || result.Equals("BuyCoins"))
								return;
							else
							{
								// Any other result is taken as a hidden object's name.
								// GameObject.Find returns null for an unknown name, and the member
								// access then throws NullReferenceException.
								GameObject.Find(result + "/AnimationHolder").animation.Play();
								SetBingo(result);
								// The collider is turned off right after the hit, so this object
								// can't be tapped and counted a second time.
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
			// Runs on every frame of the round, not only on taps, unless the early return above
			// fired.
			gameController.ComboByTime();
		}
	} // End of FindHiddenObjects method

	void SetBingo(string result)
	{		
		// If bingo is already the current state, Play with normalized time 0 restarts it from the
		// beginning. Otherwise it is simply started.
		stateInfo = gameController.bingos.bingoAnimator.GetCurrentAnimatorStateInfo(0);
		if (stateInfo.nameHash == gameController.bingos.bingoStateHash)
			gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash, -1, 0f);
		else gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash);
		// The bingo effect is moved onto the object that was just found.
		gameController.bingos.bingo.transform.position = GameObject.Find(result).transform.position;
		
		// The first true flag, checked from 2x up to 6x, picks the text. For example, combo3x and
		// combo5x both set gives X3, and no flag set gives X1.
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
