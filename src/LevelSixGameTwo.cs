/*
 * Runs game two of level six. Start writes a localized word onto each of six HiddenObject
 * components and schedules StartGame after the controller's start delay. If the saved game number
 * is 2, StartGame fills the controller's dictionary with every name-word pair, puts the words of
 * the first four keys on the item texts and calls EnableCollider four times. While
 * Variables.startGame is set, Update checks each single-touch release against the object under the
 * pointer. After six finds, Win raises the saved game number to 3, adds coins and points to
 * PlayerPrefs and shows the high score menu 1.1 seconds later.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelSixGameTwo : MonoBehaviour
{
    public GameControllerLevelSix gameController;
    public GameObject[] hiddenObjectsInThisGame;

    /// <summary>
    /// Keys in the order given by the shuffled dictionary; only the first four are read, for the
    /// item texts.
    /// </summary>
    private List<string> keys;
    /// <summary>
    /// Hold the name and word of the latest find, passed on to ChangeObjectInList.
    /// </summary>
    private string key, value;
    /// <summary>
    /// Copied once from GeneralSettings and passed to AddScore for each object found.
    /// </summary>
    private int pointsPerObject;
    private AnimatorStateInfo stateInfo;

    void Start()
    {
        key = value = string.Empty;
        pointsPerObject = GeneralSettings.POINTS_PER_OBJECT;

        //START GAME DELAYS SO TEXTS --- keys & values are assigned then

        hiddenObjectsInThisGame[0].GetComponent<HiddenObject>().translatedWord = LanguageManager.globe;
        // Slot order in the inspector must match this list; at least six entries with HiddenObject
        // components are needed, or the missing index throws.
        hiddenObjectsInThisGame[1].GetComponent<HiddenObject>().translatedWord = LanguageManager.Ducks;
        hiddenObjectsInThisGame[2].GetComponent<HiddenObject>().translatedWord = LanguageManager.Strawberries;
        hiddenObjectsInThisGame[3].GetComponent<HiddenObject>().translatedWord = LanguageManager.orange;
        hiddenObjectsInThisGame[4].GetComponent<HiddenObject>().translatedWord = LanguageManager.present;
        hiddenObjectsInThisGame[5].GetComponent<HiddenObject>().translatedWord = LanguageManager.broom;

        //START GAME AFTER X SECONDS
        Invoke("StartGame", gameController.startGameTime);
    }   //END START
    void StartGame()
    {
        // The controller is shared by several game scripts, and only the script whose number
        // equals the saved one (2 here) starts the round.
        if (GeneralSettings.world2GameNumberInLevel[0] == 2)
        {
            // Once set, Update begins calling FindHiddenObjects and Win every frame.
            Variables.startGame = true;
            //DISABLED COLLIDERS CYCLE
            for (int i = 0; i < hiddenObjectsInThisGame.Length; i++)
            {
                // All colliders start off; the EnableCollider calls below turn clicking back on.
                hiddenObjectsInThisGame[i].collider2D.enabled = false;
            }

            //OBJECTS INTO DICTIONARY
            gameController.hiddenObjectsDictionary = new Dictionary<string, string>(hiddenObjectsInThisGame.Length);
            for (int j = 0; j < hiddenObjectsInThisGame.Length; j++)
            {
                // Dictionary.Add throws on a duplicate key, so no two objects may share a
                // hiddenObjectName.
                gameController.hiddenObjectsDictionary.Add(hiddenObjectsInThisGame[j].GetComponent<HiddenObject>().hiddenObjectName, hiddenObjectsInThisGame[j].GetComponent<HiddenObject>().translatedWord);
            }

            //SHUFLE DICTIONARY
            gameController.hiddenObjectsDictionary = Randomness.ShuffleStringsDictionary(gameController.hiddenObjectsDictionary);

            //ADD DICTIONARY INTO LIST --- GET HIDDEN ITEMS
            keys = new List<string>(gameController.hiddenObjectsDictionary.Keys);

            //ADD TEXT TO BUTTONS
            gameController.items.item1text.text = gameController.hiddenObjectsDictionary[keys[0]];
            // Needs at least four keys; each text shows a translated word.
            gameController.items.item2text.text = gameController.hiddenObjectsDictionary[keys[1]];
            gameController.items.item3text.text = gameController.hiddenObjectsDictionary[keys[2]];
            gameController.items.item4text.text = gameController.hiddenObjectsDictionary[keys[3]];

            //ENABLE GAME COLLIDERS
            for (int k = 0; k < 4; k++)
            {
                // One call per item text filled above.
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
        // All six objects stay in the dictionary, so six finds means all of them. Clearing
        // startGame prevents a second pass through the save in later frames.
        if (GeneralSettings.world2GameNumberInLevel[0] == 2 && gameController.numberOfHiddenObjects == 6)
        {
            Variables.startGame = false;
            Invoke("CallFinishLevelHolder", 1.1f);

            //SAVE PROGRESS
            GeneralSettings.world2GameNumberInLevel[0]++;
            GeneralSettings.coins                         += GeneralSettings.coinsAddedOnEndOfLevel;
            // pointsSum adds onto the stored level total; for example, 200 stored plus 60 earned
            // saves 260.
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
        // Deactivation ends this script's Update; the message then goes to the high score script's
        // object.
        gameObject.SetActive(false);
        gameController.scripts.highScoreScript.SendMessage("FinishHolderInHighScoreMenu");
    }   //END CALL FINISH LEVEL
    void FindHiddenObjects()
    {
        if (GeneralSettings.world2GameNumberInLevel[0] == 2)
        {
            string result = gameController.RaycastFunct2D(Input.mousePosition);
            // Only a single touch that is ending or cancelled counts, so finds register on release
            // and multi-touch gestures are skipped.
            if (Input.touchCount == 1)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
                {
                    // Lifting a finger after panning or zooming the image is not treated as a tap.
                    if (!Variables.isMovingZoomedImage && !Variables.isZooming)
                    {
                        if (result.Equals("Background"))
                        {
                            gameController.WrongAnswer();
                        }
                        else
                        {
                            // Empty space, the button bar and the buy-coins control are ignored;
                            // the early return also skips ComboByTime for this frame.
                            if (result.Equals(string.Empty) || result.Equals("Buttons") || result.Equals("BuyCoins"))
                            {
                                return;
                            }
                            else
                            {
                                // The result is taken as a hidden object name, and its
                                // AnimationHolder child plays its animation.
                                GameObject.Find(result + "/AnimationHolder").animation.Play();
                                SetBingo(result);

                                // With its collider off, the object cannot be hit by the raycast
                                // again, so each object is counted only once.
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
            // Runs each frame game two is active, apart from the early return above.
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
            // Passing normalizedTime 0 restarts the bingo when it is already the current state,
            // which a plain Play would not do.
            gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash, -1, 0f);
        }

        //PLAY THE ANIMATION
        else gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash);

        gameController.bingos.bingo.transform.position = GameObject.Find(result).transform.position;

        // Checked in order from 2x to 6x, so the lowest set flag decides the text; with no flag
        // set it shows X1.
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
