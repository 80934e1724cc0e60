/*
 * Runs round 6 of level three's hidden-object game, where a random twelve of the 32 objects must
 * be found. Start assigns the translated words and delays StartGame. If the saved round is 6,
 * StartGame raises Variables.startGame and builds the shuffled name-to-word dictionary for the
 * controller. It then trims both that dictionary and the key list to twelve entries. Each frame,
 * Update handles a finished tap and then checks Win, which adds coins and points, saves, and moves
 * to the high-score menu after 1.1 seconds.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class LevelThreeGameSix : MonoBehaviour
{
	#region Variables
    public GameControllerLevelThree gameController;
	/// <summary>
	/// Start writes indices 0 to 31, so thirty-two entries with HiddenObject components are needed.
	/// </summary>
	public GameObject[] hiddenObjectsInThisGame;

	/// <summary>
	/// After StartGame this holds exactly the twelve kept names, in shuffled order.
	/// </summary>
	private List<string> keys;
	
    /// <summary>
    /// Name and translated word of the object found last, handed together to ChangeObjectInList.
    /// </summary>
    private string key;
    private string value;

    private int pointsPerObject;
	
	/// <summary>
	/// Reused by SetBingo to read layer 0 of the bingo animator.
	/// </summary>
	private AnimatorStateInfo stateInfo;
	#endregion

	#region MonoBehaviour Functions
	private void Start()
    {
        key = value = string.Empty;
		
		pointsPerObject = GeneralSettings.POINTS_PER_OBJECT;

        hiddenObjectsInThisGame[0].GetComponent<HiddenObject>().translatedWord = LanguageManager.horse;
        hiddenObjectsInThisGame[1].GetComponent<HiddenObject>().translatedWord = LanguageManager.eagle;
        hiddenObjectsInThisGame[2].GetComponent<HiddenObject>().translatedWord = LanguageManager.securityCamera;
        hiddenObjectsInThisGame[3].GetComponent<HiddenObject>().translatedWord = LanguageManager.clock;
        hiddenObjectsInThisGame[4].GetComponent<HiddenObject>().translatedWord = LanguageManager.sculpture;
		hiddenObjectsInThisGame[5].GetComponent<HiddenObject>().translatedWord = LanguageManager.dog;
        hiddenObjectsInThisGame[6].GetComponent<HiddenObject>().translatedWord = LanguageManager.chair;
        hiddenObjectsInThisGame[7].GetComponent<HiddenObject>().translatedWord = LanguageManager.fish;
        hiddenObjectsInThisGame[8].GetComponent<HiddenObject>().translatedWord = LanguageManager.playingCards;
        hiddenObjectsInThisGame[9].GetComponent<HiddenObject>().translatedWord = LanguageManager.fly;
        hiddenObjectsInThisGame[10].GetComponent<HiddenObject>().translatedWord = LanguageManager.frog;
        hiddenObjectsInThisGame[11].GetComponent<HiddenObject>().translatedWord = LanguageManager.tomato;
        hiddenObjectsInThisGame[12].GetComponent<HiddenObject>().translatedWord = LanguageManager.boxingGloves;
        hiddenObjectsInThisGame[13].GetComponent<HiddenObject>().translatedWord = LanguageManager.workBag;
        hiddenObjectsInThisGame[14].GetComponent<HiddenObject>().translatedWord = LanguageManager.bucket;
        hiddenObjectsInThisGame[15].GetComponent<HiddenObject>().translatedWord = LanguageManager.oranges;
        hiddenObjectsInThisGame[16].GetComponent<HiddenObject>().translatedWord = LanguageManager.ship;
        hiddenObjectsInThisGame[17].GetComponent<HiddenObject>().translatedWord = LanguageManager.clover;
        hiddenObjectsInThisGame[18].GetComponent<HiddenObject>().translatedWord = LanguageManager.glass;
        hiddenObjectsInThisGame[19].GetComponent<HiddenObject>().translatedWord = LanguageManager.cauliflower;
        hiddenObjectsInThisGame[20].GetComponent<HiddenObject>().translatedWord = LanguageManager.coconut;
        hiddenObjectsInThisGame[21].GetComponent<HiddenObject>().translatedWord = LanguageManager.dreamcatcher;
        hiddenObjectsInThisGame[22].GetComponent<HiddenObject>().translatedWord = LanguageManager.penguin;
        hiddenObjectsInThisGame[23].GetComponent<HiddenObject>().translatedWord = LanguageManager.skateboard;
		hiddenObjectsInThisGame[24].GetComponent<HiddenObject>().translatedWord = LanguageManager.hamburger;
		hiddenObjectsInThisGame[25].GetComponent<HiddenObject>().translatedWord = LanguageManager.drum;
		hiddenObjectsInThisGame[26].GetComponent<HiddenObject>().translatedWord = LanguageManager.ribbon;
		hiddenObjectsInThisGame[27].GetComponent<HiddenObject>().translatedWord = LanguageManager.book;
		hiddenObjectsInThisGame[28].GetComponent<HiddenObject>().translatedWord = LanguageManager.hat;
		hiddenObjectsInThisGame[29].GetComponent<HiddenObject>().translatedWord = LanguageManager.bananas;
		hiddenObjectsInThisGame[30].GetComponent<HiddenObject>().translatedWord = LanguageManager.corn;
		hiddenObjectsInThisGame[31].GetComponent<HiddenObject>().translatedWord = LanguageManager.egg;

        // Invoke resolves StartGame by its string name, so a rename breaks this call without a
        // compile error.
        Invoke("StartGame", gameController.startGameTime);
    }
    private void StartGame()
    {
        // The other level-three rounds share these flags, and only a saved round of 6 lets this
        // script set up.
        if (GeneralSettings.gameNumberInLevel[3] == 6)
        {
            Variables.startGame = true;
			
			for (int i = 0; i < hiddenObjectsInThisGame.Length; i++)
			{
				// All 32 colliders are turned off, including those of the twenty objects that get
				// dropped below. The EnableCollider calls at the end of setup run after this.
				hiddenObjectsInThisGame[i].collider2D.enabled = false;	
			}		
			
            gameController.hiddenObjectsDictionary = new Dictionary<string, string>(hiddenObjectsInThisGame.Length);
			
			for (int i = 0; i < hiddenObjectsInThisGame.Length; i++)
	    	{
               // All 32 names go in before trimming, so a duplicate name anywhere in the array
               // makes Add throw.
               gameController.hiddenObjectsDictionary.Add(hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().hiddenObjectName, hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().translatedWord);    
		    }					
			
			gameController.hiddenObjectsDictionary = Randomness.ShuffleStringsDictionary(gameController.hiddenObjectsDictionary);
            keys = new List<string>(gameController.hiddenObjectsDictionary.Keys);
			
			// izbrisi one kljucove koji su visak
			for(int i = keys.Count - 1; i >= 12; i--)
			{
				// Removing from the end down to index 12 keeps earlier indices from shifting. With
				// 32 keys, indices 31 to 12 go (twenty removals), leaving 0 to 11; with twelve or
				// fewer keys, the loop does nothing.
				keys.RemoveAt(i);
			}
			
			// Lists the dictionary keys no longer in keys, twenty of them here. ToList copies them
			// first, because removing entries while enumerating Keys would throw.
			List<string> keysForRemoving = gameController.hiddenObjectsDictionary.Keys.Except(keys).ToList();
			
			foreach (string keyForRemoving in keysForRemoving)
			{
			    // Afterwards the dictionary holds the same twelve names as keys, which matches
			    // Win's target of 12.
			    gameController.hiddenObjectsDictionary.Remove(keyForRemoving);
			}
			
			// ovde setujo text iz niza
            gameController.items.item1text.text = gameController.hiddenObjectsDictionary[keys[0]];
            // Only the first four of the twelve kept names are put on the labels here.
            gameController.items.item2text.text = gameController.hiddenObjectsDictionary[keys[1]];
            gameController.items.item3text.text = gameController.hiddenObjectsDictionary[keys[2]];
            gameController.items.item4text.text = gameController.hiddenObjectsDictionary[keys[3]];

            // One EnableCollider call per GeneralSettings.NUMBER_OF_ITEMS. No index is passed, so
            // what each call affects is decided inside the controller.
            for (int i = 0; i < GeneralSettings.NUMBER_OF_ITEMS; i++)
            {
                gameController.EnableCollider();
            }
        }
    }
	private void Update()
	{
		if(Variables.startGame)
		{
			FindHiddenObjects();
			// Win runs after FindHiddenObjects, so the twelfth find is checked in the same frame
			// it is counted.
			Win();
		}
	}
    #endregion

    #region Functions
    private void Win()
    {
        // The count must equal 12, the trimmed dictionary size rather than the 32 objects in the
        // array.
        if (GeneralSettings.gameNumberInLevel[3] == 6 && gameController.numberOfHiddenObjects == 12)
        {
            Variables.startGame = false;
			Invoke("CallFinishLevelHolder", 1.1f);
            // Assigns 6 where the other rounds increment, so the value saved below is still 6 and
            // this script's guards stay true.
            GeneralSettings.gameNumberInLevel[3] = 6;
            // Coins and level-three points grow by fixed and earned amounts, and Save writes all
            // three keys to disk at once.
            GeneralSettings.coins += GeneralSettings.coinsAddedOnEndOfLevel;
            GeneralSettings.points[3] += gameController.pointsSum;
            PlayerPrefs.SetInt("levelThreeGameNumber", GeneralSettings.gameNumberInLevel[3]);
            PlayerPrefs.SetInt("coins", GeneralSettings.coins);
            PlayerPrefs.SetInt("pointsInLevelThree", GeneralSettings.points[3]);
            PlayerPrefs.Save();
        }
    }
	
	private void CallFinishLevelHolder()
	{
		gameController.ResetCombo();
		gameController.menuManager.ShowMenu(gameController.menus.highScoreMenu);
		// Deactivating this object stops its Update. RequireReceiver makes Unity log an error if
		// the high-score script lacks FinishHolderInHighScoreMenu.
		gameObject.SetActive(false);
		gameController.scripts.highScoreScript.SendMessage("FinishHolderInHighScoreMenu", SendMessageOptions.RequireReceiver);
  	}
	
	private void FindHiddenObjects()
	{
        if (GeneralSettings.gameNumberInLevel[3] == 6)
        {
            // The raycast runs every frame even without a touch, and a null result would throw at
            // the Equals calls below.
            string result = gameController.RaycastFunct2D(Input.mousePosition);

            // Only a single touch that ends or is canceled counts, and not while the zoomed image
            // is being moved or zoomed.
            if (Input.touchCount == 1)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
                {
                    if (!Variables.isMovingZoomedImage && !Variables.isZooming)
                    {
                        if (result.Equals("Background"))
                        {
                            gameController.WrongAnswer();
                        }
                        else if (result.Equals(string.Empty) || result.Equals("Buttons") || result.Equals("BuyCoins"))
                        {
                            // Hits on UI or on nothing are ignored, and returning here also skips
                            // this frame's ComboByTime.
                            return;
                        }
                        else
                        {
                            // Any other name is taken as a hidden object, which needs a child
                            // named AnimationHolder with a legacy Animation component.
                            GameObject.Find(result + "/AnimationHolder").animation.Play();
                            SetBingo(result);

                            // The collider goes off so the same object cannot be found again.
                            GameObject.Find(result).collider2D.enabled = false;
                            // Win reads this counter later in the same Update.
                            gameController.numberOfHiddenObjects++;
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
            // Runs every active frame whether or not there was a tap, except when the UI branch
            // returned.
            gameController.ComboByTime();
        }
    }
	
	private void SetBingo(string result)
	{
		stateInfo = gameController.bingos.bingoAnimator.GetCurrentAnimatorStateInfo(0);
		// Calling Play on the state that is already playing would not restart it, so normalized
		// time 0 forces a rewind.
		if(stateInfo.nameHash == gameController.bingos.bingoStateHash)
		{
			gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash, -1, 0f);
		}

		else gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash);
		gameController.bingos.bingo.transform.position = GameObject.Find(result).transform.position;
		
		// Shows the first true combo flag from 2x to 6x, otherwise X1. For example, combo3x and
		// combo5x both true gives X3.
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
	#endregion
}
