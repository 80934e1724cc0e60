/*
 * Drives round 2 of level three's hidden-object game, which has six objects to find. Start sets
 * each object's translated word and delays StartGame by the controller's start time. If the saved
 * round number is 2, StartGame raises the shared Variables.startGame flag and gives the controller
 * a shuffled name-to-word dictionary, whose first four entries fill the item labels. Update then
 * runs tap handling and the win check every frame. This continues until Win clears the flag, saves
 * coins, points and the next round number, and schedules CallFinishLevelHolder.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelThreeGameTwo : MonoBehaviour
{
	#region Variables
    public GameControllerLevelThree gameController;
    public GameObject[] hiddenObjectsInThisGame;

    /// <summary>
    /// Shuffled key order from StartGame, of which only indices 0 to 3 are read, for the labels.
    /// </summary>
    private List<string> keys;
	
    private string key;
    private string value;

    private int pointsPerObject;
	
	private AnimatorStateInfo stateInfo;
    #endregion

    #region MonoBehaviour Functions
    private void Start()
    {
        key = value = string.Empty;
		
		pointsPerObject = GeneralSettings.POINTS_PER_OBJECT;

        // Indices 0 to 5 are written, so the array needs six objects with HiddenObject components.
        hiddenObjectsInThisGame[0].GetComponent<HiddenObject>().translatedWord = LanguageManager.dog;
        hiddenObjectsInThisGame[1].GetComponent<HiddenObject>().translatedWord = LanguageManager.boxingGloves;
        hiddenObjectsInThisGame[2].GetComponent<HiddenObject>().translatedWord = LanguageManager.ship;
        hiddenObjectsInThisGame[3].GetComponent<HiddenObject>().translatedWord = LanguageManager.hat;
        hiddenObjectsInThisGame[4].GetComponent<HiddenObject>().translatedWord = LanguageManager.corn;
        hiddenObjectsInThisGame[5].GetComponent<HiddenObject>().translatedWord = LanguageManager.fly;

        Invoke("StartGame", gameController.startGameTime);
    }
    private void StartGame()
    {
        // The other level-three rounds share these flags, and only a saved round of 2 runs this
        // setup.
        if (GeneralSettings.gameNumberInLevel[3] == 2)
        {
            Variables.startGame = true;
			
			for (int i = 0; i < hiddenObjectsInThisGame.Length; i++)
			{
				// All colliders are switched off before the EnableCollider calls at the end, so
				// nothing here undoes what those calls change.
				hiddenObjectsInThisGame[i].collider2D.enabled = false;	
			}		
			
            gameController.hiddenObjectsDictionary = new Dictionary<string, string>(hiddenObjectsInThisGame.Length);
			
			for (int i = 0; i < hiddenObjectsInThisGame.Length; i++)
	    	{
               // A repeated hiddenObjectName makes Add throw and stops setup before the labels are
               // filled.
               gameController.hiddenObjectsDictionary.Add(hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().hiddenObjectName, hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().translatedWord);    
		    }					
			
			gameController.hiddenObjectsDictionary = Randomness.ShuffleStringsDictionary(gameController.hiddenObjectsDictionary);
            // The four label lines need at least four keys here, or indexing throws.
            keys = new List<string>(gameController.hiddenObjectsDictionary.Keys);

            // ovde setujo text iz niza
            gameController.items.item1text.text = gameController.hiddenObjectsDictionary[keys[0]];
            gameController.items.item2text.text = gameController.hiddenObjectsDictionary[keys[1]];
            gameController.items.item3text.text = gameController.hiddenObjectsDictionary[keys[2]];
            gameController.items.item4text.text = gameController.hiddenObjectsDictionary[keys[3]];

            // Called NUMBER_OF_ITEMS times with no argument, so what each call affects is decided
            // in the controller.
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
            // Win follows FindHiddenObjects, so the sixth find is checked in the same frame it is
            // counted.
            Win();
		}
	}
    #endregion

    #region Funcitons
    private void Win()
    {
        // This fires once, because it needs an exact match with 6 and startGame is cleared before
        // the next frame's Update.
        if (GeneralSettings.gameNumberInLevel[3] == 2 && gameController.numberOfHiddenObjects == 6)
        {
            Variables.startGame = false;
			Invoke("CallFinishLevelHolder", 1.1f);
            // Moves the round from 2 to 3, and PlayerPrefs.Save below writes the new values to
            // disk at once.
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
		// Deactivation stops this Update. RequireReceiver makes Unity log an error if the
		// high-score script has no FinishHolderInHighScoreMenu.
		gameObject.SetActive(false);
		gameController.scripts.highScoreScript.SendMessage("FinishHolderInHighScoreMenu", SendMessageOptions.RequireReceiver);
  	}
	
	private void FindHiddenObjects()
	{
        if (GeneralSettings.gameNumberInLevel[3] == 2)
        {
            // The raycast runs every frame with or without a touch, and a null result would throw
            // at the Equals calls.
            string result = gameController.RaycastFunct2D(Input.mousePosition);

            if (Input.touchCount == 1)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
                {
                    if (!Variables.isMovingZoomedImage && !Variables.isZooming)
                    {
                        if (result.Equals("Background"))
                        {
                            // Hitting the background counts as a wrong answer.
                            gameController.WrongAnswer();
                        }
                        else if (result.Equals(string.Empty) || result.Equals("Buttons") || result.Equals("BuyCoins"))
                        {
                            return;
                        }
                        else
                        {
                            // Any other name is treated as a hidden object with a child named
                            // AnimationHolder that carries a legacy Animation component.
                            GameObject.Find(result + "/AnimationHolder").animation.Play();
                            SetBingo(result);

                            GameObject.Find(result).collider2D.enabled = false;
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
            // Runs every active frame, tap or not, except when the UI branch returned early.
            gameController.ComboByTime();
        }
    }
	
	private void SetBingo(string result)
	{
		stateInfo = gameController.bingos.bingoAnimator.GetCurrentAnimatorStateInfo(0);
		if(stateInfo.nameHash == gameController.bingos.bingoStateHash)
		{
			// If the bingo state is already playing, a plain Play would leave it where it is, so
			// normalized time 0 restarts it.
			gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash, -1, 0f);
		}

		else gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash);
		// The bingo popup is placed at the found object's position.
		gameController.bingos.bingo.transform.position = GameObject.Find(result).transform.position;
		
		// The first true flag from 2x to 6x wins, otherwise X1. For example, combo4x and combo5x
		// both true shows X4.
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
