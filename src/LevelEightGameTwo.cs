using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Round two of level eight: six objects are shuffled and all six have to be found.
/// </summary>
public class LevelEightGameTwo : MonoBehaviour
{
    #region Variables
    public GameControllerLevelEight gameController;
    //Top level objects that will be hidden in the game
    public GameObject[] hiddenObjectsInThisGame;

    //Dictionary that will be shown for Items
    private List<string> keys;
    private string key;
    private string value;

    private int pointsPerObject;
    AnimatorStateInfo stateInfo;
    #endregion


    private void Start()
    {
        key = value = string.Empty;

        // Each find adds this many points through AddScore.
        pointsPerObject = GeneralSettings.POINTS_PER_OBJECT;

        //Assign words that will be shown if bingo occur
        hiddenObjectsInThisGame[0].GetComponent<HiddenObject>().translatedWord = LanguageManager.pigeon;
        hiddenObjectsInThisGame[1].GetComponent<HiddenObject>().translatedWord = LanguageManager.TeddyBears;
        hiddenObjectsInThisGame[2].GetComponent<HiddenObject>().translatedWord = LanguageManager.pipe;
        hiddenObjectsInThisGame[3].GetComponent<HiddenObject>().translatedWord = LanguageManager.book;
        hiddenObjectsInThisGame[4].GetComponent<HiddenObject>().translatedWord = LanguageManager.bricks;
        hiddenObjectsInThisGame[5].GetComponent<HiddenObject>().translatedWord = LanguageManager.wreath;
      
        // StartGame only runs after the controller's start delay has passed.
        Invoke("StartGame", gameController.startGameTime);
    }

    private void StartGame()
    {
        // This only runs when the saved game number in level eight is 2.
        if (GeneralSettings.world2GameNumberInLevel[4] == 2)
        {
            Variables.startGame = true;

            for (int i = 0; i < hiddenObjectsInThisGame.Length; i++)
            {
                // Every collider is switched off, and the controller then turns on the ones that
                // can be tapped.
                hiddenObjectsInThisGame[i].collider2D.enabled = false;
            }

            //Create dictionary for each word in hiddenObjectsInThisGame
            gameController.hiddenObjectsDictionary = new Dictionary<string, string>(hiddenObjectsInThisGame.Length);

            //Add each tuple in dictionary
            for (int i = 0; i < hiddenObjectsInThisGame.Length; i++)
            {
                // Object names are the keys, so a duplicate name throws here.
                gameController.hiddenObjectsDictionary.Add(hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().hiddenObjectName,
                                                           hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().translatedWord);

            }

            //Shuffle dictionary so we don't have same oreder each time
            gameController.hiddenObjectsDictionary = Randomness.ShuffleStringsDictionary(gameController.hiddenObjectsDictionary);

            //Copy all key words from dictionary
            keys = new List<string>(gameController.hiddenObjectsDictionary.Keys);

            //Copy values to Items
            gameController.items.item1text.text = gameController.hiddenObjectsDictionary[keys[0]];
            // Four of the six shuffled objects are shown in the item slots.
            gameController.items.item2text.text = gameController.hiddenObjectsDictionary[keys[1]];
            gameController.items.item3text.text = gameController.hiddenObjectsDictionary[keys[2]];
            gameController.items.item4text.text = gameController.hiddenObjectsDictionary[keys[3]];

            for (int i = 0; i < GeneralSettings.NUMBER_OF_ITEMS; i++)
            {
                // EnableCollider is called once for each of the four item slots.
                gameController.EnableCollider();
            }
        }
    }

    private void Update()
    {
        if (Variables.startGame)
        {
            FindHiddenObjects();
            Win();
        }
    }

    /// <summary>
    /// To check if user find all hidden objects
    /// </summary>
    private void Win()
    {
        // The round is won after six finds, and clearing startGame makes this block run only once.
        if (GeneralSettings.world2GameNumberInLevel[4] == 2 && gameController.numberOfHiddenObjects == 6)
        {
            Variables.startGame = false;
            // The 1.1 second delay lets the last bingo animation play before the menu appears.
            Invoke("CallFinishLevelHolder", 1.1f);

            // Moves on to round 3, and the next time this level loads, LevelEightGameThree is the
            // one that runs.
            GeneralSettings.world2GameNumberInLevel[4]++;
            GeneralSettings.coins = GeneralSettings.coins + GeneralSettings.coinsAddedOnEndOfLevel;
            GeneralSettings.world2Points[4] = GeneralSettings.world2Points[4] + gameController.pointsSum;

            // The game number, coins and points are all written and then saved together.
            PlayerPrefs.SetInt("levelEightGameNumber", GeneralSettings.world2GameNumberInLevel[4]);
            PlayerPrefs.SetInt("coins", GeneralSettings.coins);
            PlayerPrefs.SetInt("pointsInLevelEight", GeneralSettings.world2Points[4]);
            PlayerPrefs.Save();
        }

    }

    /// <summary>
    /// Because we call Win function in Time through Invoke
    /// </summary>
    private void CallFinishLevelHolder()
    {
        gameController.ResetCombo();
        //Finish this level
        //FinishHolderInHighScoreMenu is invoked from HighScoreController script
        gameController.menuManager.ShowMenu(gameController.menus.highScoreMenu);
        // The round object is turned off before the message is sent to the high-score script.
        this.gameObject.SetActive(false);
        gameController.scripts.highScoreScript.SendMessage("FinishHolderInHighScoreMenu", SendMessageOptions.RequireReceiver);
    }

    private void FindHiddenObjects()
    {
        if (GeneralSettings.world2GameNumberInLevel[4] == 2)
        {
            // The raycast returns an empty string when it hits nothing.
            string result = gameController.RaycastFunct2D(Input.mousePosition); //Function will return empty string if hit the blank space

            #region InputTouch
            //Android phone
            if (Input.touchCount == 1)
            {
                // Only a single touch that has ended or been cancelled is treated as a tap.
                if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
                {
                    //Check if we hit hidden object
                    if (!Variables.isMovingZoomedImage && !Variables.isZooming)
                    {

                        // A tap on the background counts as a mistake, and button or shop taps are
                        // ignored.
                        if (result.Equals("Background"))
                        {
                            gameController.WrongAnswer();
                        }
                        else if (result.Equals(string.Empty) || result.Equals("Buttons") || result.Equals("BuyCoins"))
                        {
                            return;
                        }
                        else
                        {
                            // The object found must have a child called AnimationHolder.
                            GameObject.Find(result + "/AnimationHolder").animation.Play();

                            SetBingo(result);

                            // Turning off the collider stops the same object from being counted
                            // twice.
                            GameObject.Find(result).collider2D.enabled = false;
                            // Win checks this counter later in the same frame.
                            gameController.numberOfHiddenObjects = gameController.numberOfHiddenObjects + 1;
                            gameController.AddScore(pointsPerObject);

                            /* we call ChangeObjectInList and pass two string: hiddenObjectName and translatedWord
                               because later we can change boolean in gameController script so we don't add score
                               for objects that we found but we know what are they,
                               this eliminate cheating mode, build in help
                               because we can't click on twice
                             */
                            key = GameObject.Find(result).GetComponent<HiddenObject>().hiddenObjectName;
                            // The object is found again by name, so names must be unique in the
                            // scene.
                            value = GameObject.Find(result).GetComponent<HiddenObject>().translatedWord;
                            gameController.ChangeObjectInList(key, value);

                            gameController.FillCombo();

                            //Reset counter for wrong answers
                            gameController.ResetWrongAnswers();

                            //Disable frequency sensor
                            gameController.DisableHint();
                        }
                    }
                }
            }
            #endregion
            gameController.ComboByTime();
        }
    }

    private void SetBingo(string result)
    {
        // Animating Bingo
        stateInfo = gameController.bingos.bingoAnimator.GetCurrentAnimatorStateInfo(0);
        // Restarts the bingo animation from the beginning if it is already playing.
        if (stateInfo.nameHash == gameController.bingos.bingoStateHash)
        {
            //If we collect more than two object at some time 
            gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash, -1, 0f);
        }
        else gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash);
        gameController.bingos.bingo.transform.position = GameObject.Find(result).transform.position;

        // Combo flags are checked from lowest to highest, and X1 is shown when none is set.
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
