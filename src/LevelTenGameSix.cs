/*
 * Runs the sixth hidden-object round of level ten, which draws twelve of its thirty-two objects at
 * random. Start assigns all thirty-two translated words and schedules StartGame, which shuffles
 * the controller's name-to-word dictionary, trims it to the first twelve shuffled keys and fills
 * the four item labels. While the shared Variables.startGame flag is set, Update resolves taps and
 * checks for the win each frame. Every method requires the stored level-ten game number to be 6.
 * Win saves progress and, after a delay, CallFinishLevelHolder opens the high score menu.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

public class LevelTenGameSix : MonoBehaviour 
{
	public GameControllerLevelTen gameController;
	public GameObject[] hiddenObjectsInThisGame;
	/// <summary>
	/// After StartGame runs, this holds the twelve shuffled keys kept for this round; the first
	/// four fill the item labels.
	/// </summary>
	private List<string> keys;
	private string changeObjectInList;
	private string key;
	private string value;
	/// <summary>
	/// Read once from GeneralSettings and passed to AddScore for every find.
	/// </summary>
	private int pointsPerObject;
	/// <summary>
	/// Stores the animator state for SetBingo's comparison.
	/// </summary>
	private AnimatorStateInfo stateInfo;
	
	
	void Start()
	{		
		pointsPerObject = GeneralSettings.POINTS_PER_OBJECT;
		// Words follow array index, so the Inspector order must match; the array needs at least 32
		// elements or Start throws.
		hiddenObjectsInThisGame[0].GetComponent<HiddenObject>().translatedWord = LanguageManager.apple;
		hiddenObjectsInThisGame[1].GetComponent<HiddenObject>().translatedWord = LanguageManager.eagle;
		hiddenObjectsInThisGame[2].GetComponent<HiddenObject>().translatedWord = LanguageManager.photoCamera;
		hiddenObjectsInThisGame[3].GetComponent<HiddenObject>().translatedWord = LanguageManager.watermelon;
		hiddenObjectsInThisGame[4].GetComponent<HiddenObject>().translatedWord = LanguageManager.car;
		hiddenObjectsInThisGame[5].GetComponent<HiddenObject>().translatedWord = LanguageManager.ship;
		hiddenObjectsInThisGame[6].GetComponent<HiddenObject>().translatedWord = LanguageManager.fish;
		hiddenObjectsInThisGame[7].GetComponent<HiddenObject>().translatedWord = LanguageManager.butterfly;
		hiddenObjectsInThisGame[8].GetComponent<HiddenObject>().translatedWord = LanguageManager.frog;
		hiddenObjectsInThisGame[9].GetComponent<HiddenObject>().translatedWord = LanguageManager.clock;
		hiddenObjectsInThisGame[10].GetComponent<HiddenObject>().translatedWord = LanguageManager.radio;
		hiddenObjectsInThisGame[11].GetComponent<HiddenObject>().translatedWord = LanguageManager.saxophone;
		hiddenObjectsInThisGame[12].GetComponent<HiddenObject>().translatedWord = LanguageManager.helmetNew;
		hiddenObjectsInThisGame[13].GetComponent<HiddenObject>().translatedWord = LanguageManager.greyBear;
		hiddenObjectsInThisGame[14].GetComponent<HiddenObject>().translatedWord = LanguageManager.coconut;
		hiddenObjectsInThisGame[15].GetComponent<HiddenObject>().translatedWord = LanguageManager.starfish;
		hiddenObjectsInThisGame[16].GetComponent<HiddenObject>().translatedWord = LanguageManager.vase;
		hiddenObjectsInThisGame[17].GetComponent<HiddenObject>().translatedWord = LanguageManager.hat;
		hiddenObjectsInThisGame[18].GetComponent<HiddenObject>().translatedWord = LanguageManager.violin;
		hiddenObjectsInThisGame[19].GetComponent<HiddenObject>().translatedWord = LanguageManager.spade;
		hiddenObjectsInThisGame[20].GetComponent<HiddenObject>().translatedWord = LanguageManager.pliers;
		hiddenObjectsInThisGame[21].GetComponent<HiddenObject>().translatedWord = LanguageManager.carrots;
		hiddenObjectsInThisGame[22].GetComponent<HiddenObject>().translatedWord = LanguageManager.moon;
		hiddenObjectsInThisGame[23].GetComponent<HiddenObject>().translatedWord = LanguageManager.letterM;
		hiddenObjectsInThisGame[24].GetComponent<HiddenObject>().translatedWord = LanguageManager.pinecone;
		hiddenObjectsInThisGame[25].GetComponent<HiddenObject>().translatedWord = LanguageManager.chair;
		hiddenObjectsInThisGame[26].GetComponent<HiddenObject>().translatedWord = LanguageManager.MovieProjector;
		hiddenObjectsInThisGame[27].GetComponent<HiddenObject>().translatedWord = LanguageManager.bat;
		hiddenObjectsInThisGame[28].GetComponent<HiddenObject>().translatedWord = LanguageManager.arrow;
		hiddenObjectsInThisGame[29].GetComponent<HiddenObject>().translatedWord = LanguageManager.Funnel;
		hiddenObjectsInThisGame[30].GetComponent<HiddenObject>().translatedWord = LanguageManager.Bracelet;
		hiddenObjectsInThisGame[31].GetComponent<HiddenObject>().translatedWord = LanguageManager.broccoli;
		
		// Setup is deferred by startGameTime seconds.
		Invoke("StartGame", gameController.startGameTime);
	}

	void StartGame()
	{
		// Nothing is set up unless the stored game number is 6.
		if(GeneralSettings.world2GameNumberInLevel[GeneralSettings.LEVEL_TEN] == 6)
		{
			Variables.startGame = true;
			
			for(int i = 0; i < hiddenObjectsInThisGame.Length; i++)
			{
				// All 32 colliders are turned off; only what EnableCollider restores below can be
				// tapped.
				hiddenObjectsInThisGame[i].collider2D.enabled = false;
			}
			
			gameController.hiddenObjectsDictionary = new Dictionary<string, string>(hiddenObjectsInThisGame.Length);
			
			for(int i = 0; i < hiddenObjectsInThisGame.Length; i++)
			{
				
				// Add throws if two objects share a hiddenObjectName.
				gameController.hiddenObjectsDictionary.Add(hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().hiddenObjectName, 
				                                           hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().translatedWord);
			}
			
			// The controller's reference is replaced by the shuffled dictionary, so key order is
			// random from here.
			gameController.hiddenObjectsDictionary = Randomness.ShuffleStringsDictionary(gameController.hiddenObjectsDictionary);
			
			keys = new List<string>(gameController.hiddenObjectsDictionary.Keys);
			
			// Drops keys from the end down to index 12, so earlier indices stay valid while
			// removing. With 32 keys it removes indices 31 to 12, twenty removals, leaving 12.
			for(int i = keys.Count - 1; i >= 12; i--)
			{
				keys.RemoveAt (i);
			}

			// ToList builds the list of dropped keys before anything is removed, because removing
			// entries while enumerating the dictionary's Keys would throw.
			List<string> removeKeys = gameController.hiddenObjectsDictionary.Keys.Except(keys).ToList();
			
			foreach( string stringKey in removeKeys )
			{
				// After this the dictionary holds only the twelve kept keys, matching the target
				// in Win.
				gameController.hiddenObjectsDictionary.Remove( stringKey );
			}
			
			// Shows the words of the first four kept keys.
			gameController.items.item1text.text = gameController.hiddenObjectsDictionary[keys[0]];
			gameController.items.item2text.text = gameController.hiddenObjectsDictionary[keys[1]];
			gameController.items.item3text.text = gameController.hiddenObjectsDictionary[keys[2]];
			gameController.items.item4text.text = gameController.hiddenObjectsDictionary[keys[3]];
			
			for(int i = 0; i < GeneralSettings.NUMBER_OF_ITEMS; i++)
			{
				// Runs NUMBER_OF_ITEMS times; the controller decides which colliders each call
				// re-enables.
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
		// Twelve finds equals the number of kept keys; clearing startGame stops Update, so this
		// block runs once.
		if(GeneralSettings.world2GameNumberInLevel[GeneralSettings.LEVEL_TEN] == 6 && gameController.numberOfHiddenObjects == 12)
		{
			Variables.startGame = false;
			
			Invoke("CallFinishLevelHolder", 1.1f);

			// Sets the number to 6 rather than advancing it, so the saved levelTenGameNumber stays
			// on this round.
			GeneralSettings.world2GameNumberInLevel[GeneralSettings.LEVEL_TEN] = 6;

			GeneralSettings.coins += GeneralSettings.coinsAddedOnEndOfLevel;
			// Coins and this round's pointsSum are added to the running totals before saving.
			GeneralSettings.world2Points[GeneralSettings.LEVEL_TEN] += gameController.pointsSum;
			
			// PlayerPrefs.Save persists the game number, coins and level points.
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
		// Deactivating this object stops its Update.
		gameObject.SetActive(false);
		// RequireReceiver logs an error if highScoreScript has no FinishHolderInHighScoreMenu.
		gameController.scripts.highScoreScript.SendMessage("FinishHolderInHighScoreMenu", SendMessageOptions.RequireReceiver);
	}
	
	void FindHiddenObjects()
	{
		if(GeneralSettings.world2GameNumberInLevel[GeneralSettings.LEVEL_TEN] == 6)
		{
			// Raycasts at the pointer every frame; the result is an object name or a marker such
			// as Background.
			string result = gameController.RaycastFunct2D(Input.mousePosition);
			
			// Only one finger that lifts or is cancelled counts as a tap, and only while the
			// zoomed image is neither moving nor zooming.
			if (Input.touchCount == 1)
			{
				if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
				{	
					if(!Variables.isMovingZoomedImage && !Variables.isZooming)
					{
						if (result.Equals ("Background"))
						{
							// A background tap is counted as a wrong answer.
							gameController.WrongAnswer();
						}
						else
						{
							if( result.Equals (string.Empty) || result.Equals ("Buttons") || result.Equals("BuyCoins"))
							{	
								// Empty results and the UI areas are ignored; the return also
								// skips ComboByTime this frame.
								return;
							}
							else
							{
								// Any other name is a find: its AnimationHolder child plays, the
								// bingo marker appears, and the collider is disabled so a second
								// tap cannot count it again.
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
		// Reads layer 0 to tell whether the bingo animation is already running.
		stateInfo = gameController.bingos.bingoAnimator.GetCurrentAnimatorStateInfo(0);
		
		if(stateInfo.nameHash == gameController.bingos.bingoStateHash)
		{
			// If it is already in the bingo state, it restarts from normalized time 0 so each find
			// replays it; otherwise it is entered with a plain Play.
			gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash, -1, 0f);
		}
		
		else gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash);
		// Moves the bingo marker onto the found object.
		gameController.bingos.bingo.transform.position = GameObject.Find (result).transform.position;
		
		// Flags are checked from 2x to 6x and the first true one sets the text, so combo2x and
		// combo5x both true shows X2; with none set it shows X1.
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
