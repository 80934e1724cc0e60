/*
 * Runs round 3 of level three's hidden-object game, which has eight objects to find. Start assigns
 * each object's translated word and schedules StartGame after the controller's start delay. If the
 * saved round is 3, StartGame raises Variables.startGame, switches the colliders off and gives the
 * controller a shuffled name-to-word dictionary. Its first four entries fill the item labels.
 * Update then handles taps and checks Win each frame until Win clears the flag, saves and
 * schedules the high-score hand-off.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelThreeGameThree : MonoBehaviour
{
	#region Variables
    public GameControllerLevelThree gameController;
    /// <summary>
    /// Indices 0 to 7 are written in Start, so eight objects with HiddenObject components are
    /// needed.
    /// </summary>
    public GameObject[] hiddenObjectsInThisGame;

    /// <summary>
    /// Shuffled key order from StartGame, of which only indices 0 to 3 are read, for the labels.
    /// </summary>
    private List<string> keys;
	
    /// <summary>
    /// The found object's name and translated word, which ChangeObjectInList receives as a pair.
    /// </summary>
    private string key;
    private string value;

    private int pointsPerObject;
	
	/// <summary>
	/// Holds the bingo animator's layer 0 state between the read and the comparison in SetBingo.
	/// </summary>
	private AnimatorStateInfo stateInfo;
    #endregion

    #region MonoBehaviour Functions
    private void Start()
    {
        key = value = string.Empty;
		
		pointsPerObject = GeneralSettings.POINTS_PER_OBJECT;

        hiddenObjectsInThisGame[0].GetComponent<HiddenObject>().translatedWord = LanguageManager.dog;
        hiddenObjectsInThisGame[1].GetComponent<HiddenObject>().translatedWord = LanguageManager.fly;
        hiddenObjectsInThisGame[2].GetComponent<HiddenObject>().translatedWord = LanguageManager.workBag;
        hiddenObjectsInThisGame[3].GetComponent<HiddenObject>().translatedWord = LanguageManager.oranges;
        hiddenObjectsInThisGame[4].GetComponent<HiddenObject>().translatedWord = LanguageManager.cauliflower;
        hiddenObjectsInThisGame[5].GetComponent<HiddenObject>().translatedWord = LanguageManager.penguin;
        hiddenObjectsInThisGame[6].GetComponent<HiddenObject>().translatedWord = LanguageManager.hamburger;
        hiddenObjectsInThisGame[7].GetComponent<HiddenObject>().translatedWord = LanguageManager.ribbon;

        // The method name is passed as a string, so renaming StartGame breaks this call without a
        // compile error.
        Invoke("StartGame", gameController.startGameTime);
    }
    private void StartGame()
    {
        // Rounds 1, 2 and 6 share the same flags, and only the saved round 3 lets this setup run.
        if (GeneralSettings.gameNumberInLevel[3] == 3)
        {
            Variables.startGame = true;
			
			for (int i = 0; i < hiddenObjectsInThisGame.Length; i++)
			{
				hiddenObjectsInThisGame[i].collider2D.enabled = false;	
			}			
			
            gameController.hiddenObjectsDictionary = new Dictionary<string, string>(hiddenObjectsInThisGame.Length);
			
			for (int i = 0; i < hiddenObjectsInThisGame.Length; i++)
	    	{
               // Adding a hiddenObjectName that is already present throws, which aborts setup
               // before the labels are set.
               gameController.hiddenObjectsDictionary.Add(hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().hiddenObjectName, hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().translatedWord);    
		    }				
			
			gameController.hiddenObjectsDictionary = Randomness.ShuffleStringsDictionary(gameController.hiddenObjectsDictionary);
            // Copying the keys gives indexed access for the four labels, and fewer than four
            // entries would throw.
            keys = new List<string>(gameController.hiddenObjectsDictionary.Keys);
			
			// ovde setujo text iz niza
            gameController.items.item1text.text = gameController.hiddenObjectsDictionary[keys[0]];
            gameController.items.item2text.text = gameController.hiddenObjectsDictionary[keys[1]];
            gameController.items.item3text.text = gameController.hiddenObjectsDictionary[keys[2]];
            gameController.items.item4text.text = gameController.hiddenObjectsDictionary[keys[3]];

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
			Win();
		}
	}
    #endregion

    #region Funcitons
    private void Win()
    {
        // The count must exactly equal 8, the object count here. Clearing startGame next stops any
        // repeat, so the rewards are added once.
        if (GeneralSettings.gameNumberInLevel[3] == 3 && gameController.numberOfHiddenObjects == 8)
        {
            Variables.startGame = false;
			// Only the menu switch waits 1.1 seconds; the counters and saves below run in this
			// frame.
			Invoke("CallFinishLevelHolder", 1.1f);
            // Moves the saved round from 3 to 4 and turns this script's guards false.
            GeneralSettings.gameNumberInLevel[3]++;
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
		gameObject.SetActive(false);
		gameController.scripts.highScoreScript.SendMessage("FinishHolderInHighScoreMenu", SendMessageOptions.RequireReceiver);
  	}
	
	private void FindHiddenObjects()
	{
        if (GeneralSettings.gameNumberInLevel[3] == 3)
        {
            string result = gameController.RaycastFunct2D(Input.mousePosition);

            // A tap counts only on the end or cancel of a single touch, and not during
            // zoomed-image dragging or zooming.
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
                        else if(result.Equals(string.Empty) || result.Equals("Buttons") || result.Equals("BuyCoins"))
                        {
                            // UI or empty hits are skipped, and the return also bypasses
                            // ComboByTime for this frame.
                            return;
                        }
                        else
                        {
                            GameObject.Find(result + "/AnimationHolder").animation.Play();
                            SetBingo(result);

                            // Turning the collider off keeps one object from being counted twice.
                            GameObject.Find(result).collider2D.enabled = false;
                            // Win checks this counter in the same Update, after this method
                            // returns.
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
            gameController.ComboByTime();
        }
    }
	
	private void SetBingo(string result)
	{
		stateInfo = gameController.bingos.bingoAnimator.GetCurrentAnimatorStateInfo(0);
		// A plain Play on the already playing state would not restart it, so passing 0 rewinds it
		// to the start.
		if(stateInfo.nameHash == gameController.bingos.bingoStateHash)
		{
			gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash, -1, 0f);
		}

		else gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash);
		gameController.bingos.bingo.transform.position = GameObject.Find(result).transform.position;
		
		// The label takes the first true flag in order 2x to 6x, or X1 if none is set. For
		// example, combo2x and combo6x both true shows X2.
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
