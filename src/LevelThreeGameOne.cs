/*
 * Runs round 1 of level three's hidden-object game, which has four objects to find. Start gives
 * each object its translated word and schedules StartGame after the controller's start delay. If
 * the saved round is 1, StartGame raises the shared Variables.startGame flag and hands the
 * controller a shuffled dictionary of names to words. While that flag is set, Update runs tap
 * handling and then the win check every frame. Win clears the flag and saves progress, and 1.1
 * seconds later CallFinishLevelHolder opens the high-score menu.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelThreeGameOne : MonoBehaviour
{
    #region Variables
    public GameControllerLevelThree gameController;
    /// <summary>
    /// Start writes indices 0 to 3, so the array needs at least four entries, each with a
    /// HiddenObject component.
    /// </summary>
    public GameObject[] hiddenObjectsInThisGame;

    private List<string> keys;
	
    /// <summary>
    /// Name and translated word of the last found object, passed as a pair to ChangeObjectInList.
    /// </summary>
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

        hiddenObjectsInThisGame[0].GetComponent<HiddenObject>().translatedWord = LanguageManager.boxingGloves;
        hiddenObjectsInThisGame[1].GetComponent<HiddenObject>().translatedWord = LanguageManager.bucket;
        hiddenObjectsInThisGame[2].GetComponent<HiddenObject>().translatedWord = LanguageManager.ship;
        hiddenObjectsInThisGame[3].GetComponent<HiddenObject>().translatedWord = LanguageManager.drum;

        // Invoke finds StartGame by its name string, so renaming the method breaks this call
        // without a compile error.
        Invoke("StartGame", gameController.startGameTime);
    }
    private void StartGame()
    {
        // The scripts for rounds 2, 3 and 6 use the same shared flags, and this guard lets only
        // round 1 run the setup.
        if (GeneralSettings.gameNumberInLevel[3] == 1)
        {
            Variables.startGame = true;

			for (int i = 0; i < hiddenObjectsInThisGame.Length; i++)
			{
				hiddenObjectsInThisGame[i].collider2D.enabled = false;	
			}
		
            gameController.hiddenObjectsDictionary = new Dictionary<string, string>(hiddenObjectsInThisGame.Length);
			
			for (int i = 0; i < hiddenObjectsInThisGame.Length; i++)
	    	{
               // Two objects with the same hiddenObjectName make Add throw, which stops setup
               // before the labels are filled.
               gameController.hiddenObjectsDictionary.Add(hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().hiddenObjectName, hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().translatedWord);    
		    }
			
			gameController.hiddenObjectsDictionary = Randomness.ShuffleStringsDictionary(gameController.hiddenObjectsDictionary);
            // The four labels read keys 0 to 3, so the dictionary needs at least four entries.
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
        // The count must equal 4, the number of objects here. Clearing startGame stops Update from
        // calling Win again, so the rewards are added only once.
        if (GeneralSettings.gameNumberInLevel[3] == 1 && gameController.numberOfHiddenObjects == 4)
        {
            Variables.startGame = false;
			Invoke("CallFinishLevelHolder", 1.1f);
            // Advances the saved round from 1 to 2, after which this script's guards are false.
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
        if (GeneralSettings.gameNumberInLevel[3] == 1)
        {
            string result = gameController.RaycastFunct2D(Input.mousePosition);

            // A tap counts only when exactly one touch ends or is canceled and the zoomed image is
            // neither being dragged nor zoomed.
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
                            // UI names and empty hits are ignored, and this return also skips
                            // ComboByTime for the frame.
                            return;
                        }
                        else
                        {
                            GameObject.Find(result + "/AnimationHolder").animation.Play();
                            SetBingo(result);

                            // Disabling the collider keeps this object from being counted twice.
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
            gameController.ComboByTime();
        }
    }
	
	private void SetBingo(string result)
	{
		// Playing a state that is already playing would not restart it, so that case passes
		// normalized time 0 to rewind it.
		stateInfo = gameController.bingos.bingoAnimator.GetCurrentAnimatorStateInfo(0);
		if(stateInfo.nameHash == gameController.bingos.bingoStateHash)
		{
			gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash, -1, 0f);
		}

		else gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash);
		gameController.bingos.bingo.transform.position = GameObject.Find(result).transform.position;
		
		// The first true flag from 2x to 6x sets the label, otherwise X1. For example, with
		// combo2x and combo4x both true it shows X2.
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
