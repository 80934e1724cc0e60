/*
 * Runs game three of level six. Start writes a localized word onto each of eight HiddenObject
 * components and schedules StartGame after the controller's delay. Only when the saved game number
 * is 3, StartGame loads every name-word pair into the controller's dictionary, fills the four item
 * texts from the first four keys and calls EnableCollider four times. While the shared startGame
 * flag is set, Update turns single-touch releases into finds or wrong answers. After eight finds,
 * Win advances the saved game number to 4, adds coins and points to PlayerPrefs and opens the high
 * score menu 1.1 seconds later.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelSixGameThree : MonoBehaviour 
{
	public GameControllerLevelSix gameController;
    public GameObject[] hiddenObjectsInThisGame;

    /// <summary>
    /// Key order of the dictionary returned by the shuffle; all keys are kept, but only the first
    /// four feed the item texts.
    /// </summary>
    private List<string> keys;
    /// <summary>
    /// The last found object's name and translated word, handed on to ChangeObjectInList.
    /// </summary>
    private string key, value;
    /// <summary>
    /// Taken once from GeneralSettings and passed to AddScore on each find.
    /// </summary>
    private int pointsPerObject;
    private AnimatorStateInfo stateInfo;
    
    void Start()
    {
        key = value = string.Empty;
        pointsPerObject = GeneralSettings.POINTS_PER_OBJECT;

        //START GAME DELAYS SO TEXTS --- keys & values are assigned then

        hiddenObjectsInThisGame[0].GetComponent<HiddenObject>().translatedWord = LanguageManager.clown;
        // Words are matched to slots by index, so the inspector array must follow this order and
        // hold at least eight entries, each with a HiddenObject component.
        hiddenObjectsInThisGame[1].GetComponent<HiddenObject>().translatedWord = LanguageManager.Ducks;
        hiddenObjectsInThisGame[2].GetComponent<HiddenObject>().translatedWord = LanguageManager.handFan;
        hiddenObjectsInThisGame[3].GetComponent<HiddenObject>().translatedWord = LanguageManager.orange;
        hiddenObjectsInThisGame[4].GetComponent<HiddenObject>().translatedWord = LanguageManager.babyStroller;
        hiddenObjectsInThisGame[5].GetComponent<HiddenObject>().translatedWord = LanguageManager.roses;
        hiddenObjectsInThisGame[6].GetComponent<HiddenObject>().translatedWord = LanguageManager.spyglass;
        hiddenObjectsInThisGame[7].GetComponent<HiddenObject>().translatedWord = LanguageManager.croissant;

        //START GAME AFTER X SECONDS
        Invoke("StartGame", gameController.startGameTime);
    }   //END START
    void StartGame()
    {
        // Only the game script matching the saved game number starts, so this delayed call does
        // nothing unless that number is 3.
        if (GeneralSettings.world2GameNumberInLevel[0] == 3)
        {
            Variables.startGame = true;
            //DISABLED COLLIDERS CYCLE
            for (int i = 0; i < hiddenObjectsInThisGame.Length; i++)
            {
                // Every object begins with its collider off; the later EnableCollider calls decide
                // which objects become clickable.
                hiddenObjectsInThisGame[i].collider2D.enabled = false;
            }

            //OBJECTS INTO DICTIONARY
            gameController.hiddenObjectsDictionary = new Dictionary<string, string>(hiddenObjectsInThisGame.Length);
            for (int j = 0; j < hiddenObjectsInThisGame.Length; j++)
            {
                // Dictionary.Add throws on a repeated key, so the eight hiddenObjectName values
                // must all differ.
                gameController.hiddenObjectsDictionary.Add(hiddenObjectsInThisGame[j].GetComponent<HiddenObject>().hiddenObjectName, hiddenObjectsInThisGame[j].GetComponent<HiddenObject>().translatedWord);
            }

            //SHUFLE DICTIONARY
            gameController.hiddenObjectsDictionary = Randomness.ShuffleStringsDictionary(gameController.hiddenObjectsDictionary);

            //ADD DICTIONARY INTO LIST --- GET HIDDEN ITEMS
            keys = new List<string>(gameController.hiddenObjectsDictionary.Keys);

            //ADD TEXT TO BUTTONS
            gameController.items.item1text.text = gameController.hiddenObjectsDictionary[keys[0]];
            // keys[0] to keys[3] must exist, so the array needs at least four objects.
            gameController.items.item2text.text = gameController.hiddenObjectsDictionary[keys[1]];
            gameController.items.item3text.text = gameController.hiddenObjectsDictionary[keys[2]];
            gameController.items.item4text.text = gameController.hiddenObjectsDictionary[keys[3]];

            //ENABLE GAME COLLIDERS
            for (int k = 0; k < 4; k++)
            {
                // Called four times, once for each item text filled above.
                gameController.EnableCollider();
            }
        }
    }//END START GAME
    void Update()
    {
        if (Variables.startGame)
        {
            FindHiddenObjects();
            Win();
        }
    }   //END UPDATE
    void Win()
    {
        // No keys are dropped here, so eight finds means all eight objects. Clearing startGame
        // stops Update from calling Win again, so the save runs once.
        if (GeneralSettings.world2GameNumberInLevel[0] == 3 && gameController.numberOfHiddenObjects == 8)
        {
            Variables.startGame = false;
            Invoke("CallFinishLevelHolder", 1.1f);

            //SAVE PROGRESS
            GeneralSettings.world2GameNumberInLevel[0]++;
            // Adds onto the running totals; for example, 40 stored coins plus a
            // coinsAddedOnEndOfLevel of 10 saves 50.
            GeneralSettings.coins                         += GeneralSettings.coinsAddedOnEndOfLevel;
            GeneralSettings.world2Points[0]                  += gameController.pointsSum;
            PlayerPrefs.SetInt("levelSixGameNumber",   GeneralSettings.world2GameNumberInLevel[0]);
            PlayerPrefs.SetInt("coins",                       GeneralSettings.coins);
            PlayerPrefs.SetInt("pointsInLevelSix",           GeneralSettings.world2Points[0]);
            PlayerPrefs.Save();
        }
    }   //END WIN
    void CallFinishLevelHolder()
    {
        gameController.ResetCombo();
        gameController.menuManager.ShowMenu(gameController.menus.highScoreMenu);
        // Deactivating this object also stops its Update; the message is sent to the high score
        // script's object, not this one.
        gameObject.SetActive(false);
        gameController.scripts.highScoreScript.SendMessage("FinishHolderInHighScoreMenu");
    }   //END CALL FINISH LEVEL
    void FindHiddenObjects()
    {
        if (GeneralSettings.world2GameNumberInLevel[0] == 3)
        {
            string result = gameController.RaycastFunct2D(Input.mousePosition);
            // Acts only on the release or cancel of a single touch, so two-finger gestures never
            // register a find.
            if (Input.touchCount == 1)
			{
				if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
				{
					// Releases that end a pan or zoom of the image are ignored.
					if (!Variables.isMovingZoomedImage && !Variables.isZooming)
					{
						if (result.Equals("Background"))
						{
							gameController.WrongAnswer();
						}
						else
						{
							// Taps on empty space, the buttons or the coin shop return early and
							// also skip ComboByTime for this frame.
							if (result.Equals(string.Empty) || result.Equals("Buttons") || result.Equals("BuyCoins"))
							{
								return;
							}
							else
							{
								// Any other result is used as an object name, with an
								// AnimationHolder child expected under it.
								GameObject.Find(result + "/AnimationHolder").animation.Play();
								SetBingo(result);

								// Disabling the collider keeps the raycast from hitting this
								// object again, so it is counted once.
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
            }
            // Called every frame while this game is active, tap or not.
            gameController.ComboByTime();
        }
    }   //END FIND HIDDEN OBJECTS
    void SetBingo(string result)
    {
        //CHECK FOR ANY CURRENTLY RUNNING ANIMATION
        stateInfo = gameController.bingos.bingoAnimator.GetCurrentAnimatorStateInfo(0);

        //IF THE STATE IS THE SAME, JUMP TO TIME 0
        if (stateInfo.nameHash == gameController.bingos.bingoStateHash)
        {
            // Restarting at normalized time 0 replays the bingo when it is already the current
            // state.
            gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash, -1, 0f);
        }

        //PLAY THE ANIMATION
        else gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash);

        gameController.bingos.bingo.transform.position = GameObject.Find(result).transform.position;

        // The first set flag from 2x to 6x picks the text; if none is set, the text is X1.
        if (gameController.combos.combo2x)
        {
            gameController.bingos.bingoMultiplierText.text = "X2";
        }
        else if (gameController.combos.combo3x)
        {
            gameController.bingos.bingoMultiplierText.text = "X3";
        }
        else if (gameController.combos.combo4x)
        {
            gameController.bingos.bingoMultiplierText.text = "X4";
        }
        else if (gameController.combos.combo5x)
        {
            gameController.bingos.bingoMultiplierText.text = "X5";
        }
        else if (gameController.combos.combo6x)
        {
            gameController.bingos.bingoMultiplierText.text = "X6";
        }
        else
        {
            gameController.bingos.bingoMultiplierText.text = "X1";
        }
    }
}
