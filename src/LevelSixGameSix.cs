/*
 * Runs game six of level six in a hidden-object scene. Start writes a localized word onto each of
 * 32 HiddenObject components and schedules StartGame after the controller's start delay. When the
 * saved game number is 6, StartGame builds the controller's name-to-word dictionary, keeps 12 of
 * its keys, fills the four item texts and asks the controller to enable colliders. While
 * Variables.startGame is true, Update turns each single-touch release into either a wrong answer
 * on the background or a find on a named object. After 12 finds, Win saves coins and points to
 * PlayerPrefs and, 1.1 seconds later, hands over to the high score menu.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class LevelSixGameSix : MonoBehaviour
{
    public GameControllerLevelSix gameController;
    public GameObject[] hiddenObjectsInThisGame;
     
    /// <summary>
    /// Keys of the dictionary returned by the shuffle, cut down to the first 12 in StartGame;
    /// afterwards only indices 0 to 3 are read, to fill the item texts.
    /// </summary>
    private List<string> keys;
    /// <summary>
    /// Name and translated word of the most recently found object, passed together to
    /// ChangeObjectInList.
    /// </summary>
    private string key, value;
    /// <summary>
    /// Cached from GeneralSettings.POINTS_PER_OBJECT in Start and added through AddScore once per
    /// find.
    /// </summary>
    private int pointsPerObject;
    /// <summary>
    /// Layer 0 animator state, read in SetBingo to decide whether the bingo animation must be
    /// restarted from its beginning.
    /// </summary>
    private AnimatorStateInfo stateInfo;

    void Start()
    {
        key = value = string.Empty;
        pointsPerObject = GeneralSettings.POINTS_PER_OBJECT;

        //START GAME DELAYS SO TEXTS --- keys & values are assigned then

        hiddenObjectsInThisGame[0].GetComponent<HiddenObject>().translatedWord = LanguageManager.angel;
        // Each slot's word is fixed by its index, so the inspector order of
        // hiddenObjectsInThisGame must match this list. The array needs at least 32 entries, or
        // the first missing index throws, and every entry needs a HiddenObject component.
        hiddenObjectsInThisGame[1].GetComponent<HiddenObject>().translatedWord = LanguageManager.swan;
        hiddenObjectsInThisGame[2].GetComponent<HiddenObject>().translatedWord = LanguageManager.balloon;
        hiddenObjectsInThisGame[3].GetComponent<HiddenObject>().translatedWord = LanguageManager.whiteUmbrella;
        hiddenObjectsInThisGame[4].GetComponent<HiddenObject>().translatedWord = LanguageManager.babyStroller;
        hiddenObjectsInThisGame[5].GetComponent<HiddenObject>().translatedWord = LanguageManager.pineapple;
        hiddenObjectsInThisGame[6].GetComponent<HiddenObject>().translatedWord = LanguageManager.clown;
        hiddenObjectsInThisGame[7].GetComponent<HiddenObject>().translatedWord = LanguageManager.globe;
        hiddenObjectsInThisGame[8].GetComponent<HiddenObject>().translatedWord = LanguageManager.wateringCan;
        hiddenObjectsInThisGame[9].GetComponent<HiddenObject>().translatedWord = LanguageManager.Ducks;
        hiddenObjectsInThisGame[10].GetComponent<HiddenObject>().translatedWord = LanguageManager.Moth;
        hiddenObjectsInThisGame[11].GetComponent<HiddenObject>().translatedWord = LanguageManager.Raven;
        hiddenObjectsInThisGame[12].GetComponent<HiddenObject>().translatedWord = LanguageManager.rabbit;
        hiddenObjectsInThisGame[13].GetComponent<HiddenObject>().translatedWord = LanguageManager.pitcher;
        hiddenObjectsInThisGame[14].GetComponent<HiddenObject>().translatedWord = LanguageManager.teddyBear;
        hiddenObjectsInThisGame[15].GetComponent<HiddenObject>().translatedWord = LanguageManager.handFan;
        hiddenObjectsInThisGame[16].GetComponent<HiddenObject>().translatedWord = LanguageManager.daisies;
        hiddenObjectsInThisGame[17].GetComponent<HiddenObject>().translatedWord = LanguageManager.Strawberries;
        hiddenObjectsInThisGame[18].GetComponent<HiddenObject>().translatedWord = LanguageManager.balletShoes;
        hiddenObjectsInThisGame[19].GetComponent<HiddenObject>().translatedWord = LanguageManager.orange;
        hiddenObjectsInThisGame[20].GetComponent<HiddenObject>().translatedWord = LanguageManager.pearl;
        hiddenObjectsInThisGame[21].GetComponent<HiddenObject>().translatedWord = LanguageManager.present;
        hiddenObjectsInThisGame[22].GetComponent<HiddenObject>().translatedWord = LanguageManager.roses;
        hiddenObjectsInThisGame[23].GetComponent<HiddenObject>().translatedWord = LanguageManager.RollerSkates;
        hiddenObjectsInThisGame[24].GetComponent<HiddenObject>().translatedWord = LanguageManager.treasureChest;
        hiddenObjectsInThisGame[25].GetComponent<HiddenObject>().translatedWord = LanguageManager.mushrooms;
        hiddenObjectsInThisGame[26].GetComponent<HiddenObject>().translatedWord = LanguageManager.bell;
        hiddenObjectsInThisGame[27].GetComponent<HiddenObject>().translatedWord = LanguageManager.spyglass;
        hiddenObjectsInThisGame[28].GetComponent<HiddenObject>().translatedWord = LanguageManager.coins;
        hiddenObjectsInThisGame[29].GetComponent<HiddenObject>().translatedWord = LanguageManager.croissant;
        hiddenObjectsInThisGame[30].GetComponent<HiddenObject>().translatedWord = LanguageManager.train;
        hiddenObjectsInThisGame[31].GetComponent<HiddenObject>().translatedWord = LanguageManager.broom;

        //START GAME AFTER X SECONDS
        Invoke("StartGame", gameController.startGameTime);
    }   //END START
    void StartGame()
    {
        // Several game scripts share this controller, and only the one whose number matches
        // world2GameNumberInLevel[0] (6 here) starts; in the other scripts this delayed call does
        // nothing.
        if (GeneralSettings.world2GameNumberInLevel[0] == 6)
        {
            // Setting this shared flag lets Update begin polling input and checking for the win.
            Variables.startGame = true;
            //DISABLED COLLIDERS CYCLE
            for (int i = 0; i < hiddenObjectsInThisGame.Length; i++)
            {
                // All objects start unclickable; enabling is left to the EnableCollider calls at
                // the end.
                hiddenObjectsInThisGame[i].collider2D.enabled = false;
            }

            //OBJECTS INTO DICTIONARY
            gameController.hiddenObjectsDictionary = new Dictionary<string, string>(hiddenObjectsInThisGame.Length);
            // Keys are hiddenObjectName values, and Dictionary.Add throws on a duplicate key, so
            // every object in the array needs a distinct name.
            for (int j = 0; j < hiddenObjectsInThisGame.Length; j++)
            {
                gameController.hiddenObjectsDictionary.Add(hiddenObjectsInThisGame[j].GetComponent<HiddenObject>().hiddenObjectName, hiddenObjectsInThisGame[j].GetComponent<HiddenObject>().translatedWord);
            }

            //SHUFLE DICTIONARY
            gameController.hiddenObjectsDictionary = Randomness.ShuffleStringsDictionary(gameController.hiddenObjectsDictionary);

            //ADD DICTIONARY INTO LIST --- GET HIDDEN ITEMS
            keys = new List<string>(gameController.hiddenObjectsDictionary.Keys);
            // Trims the key list to its first 12 entries, working from the end so that removals do
            // not shift the indices still to visit. With 32 keys this removes indices 31 down to
            // 12, which is 20 removals; with 12 or fewer keys the loop does nothing.
            for (int k = keys.Count - 1; k >= 12; k--)
            {
                keys.RemoveAt(k);
            }

            //REMOVE UN-NEEDED ELEMENTS
            var keysForRemoving = gameController.hiddenObjectsDictionary.Keys.Except(keys).ToList();
            foreach (string keyForRemoving in keysForRemoving)
            {
                gameController.hiddenObjectsDictionary.Remove(keyForRemoving);
            }

            //ADD TEXT TO BUTTONS
            gameController.items.item1text.text = gameController.hiddenObjectsDictionary[keys[0]];
            // Reading keys[1] to keys[3] requires at least four kept keys; each text shows the
            // translated word, not the hidden object name.
            gameController.items.item2text.text = gameController.hiddenObjectsDictionary[keys[1]];
            gameController.items.item3text.text = gameController.hiddenObjectsDictionary[keys[2]];
            gameController.items.item4text.text = gameController.hiddenObjectsDictionary[keys[3]];

            //ENABLE GAME COLLIDERS
            for (int l = 0; l < 4; l++)
            {
                // Called once for each of the four item texts filled above; which colliders it
                // enables is decided by the controller.
                gameController.EnableCollider();
            }
        }
    }//END START GAME
    void Update()
    {
        // Variables.startGame is static and shared, so it stays false until StartGame runs and
        // turns false again once Win clears it. FindHiddenObjects runs before Win, so a find made
        // in this frame counts toward the win check at once.
        if (Variables.startGame)
        {
            FindHiddenObjects();
            Win();
        }
    }   //END UPDATE
    void Win()
    {
        // With 12 keys kept, 12 finds means every listed object was found. Clearing startGame here
        // stops Update from calling Win again, so the save below runs once per round.
        if (GeneralSettings.world2GameNumberInLevel[0] == 6 && gameController.numberOfHiddenObjects == 12)
        {
            Variables.startGame = false;
            Invoke("CallFinishLevelHolder", 1.1f);

            //SAVE PROGRESS
            GeneralSettings.world2GameNumberInLevel[0]     = 6;
            // Coins and level points add onto the stored totals; for example, with 500 stored
            // points and a pointsSum of 120, pointsInLevelSix becomes 620.
            GeneralSettings.coins                         += GeneralSettings.coinsAddedOnEndOfLevel;
            GeneralSettings.world2Points[0]                  += gameController.pointsSum;
            PlayerPrefs.SetInt("levelSixGameNumber",   GeneralSettings.world2GameNumberInLevel[0]);
            PlayerPrefs.SetInt("coins",                       GeneralSettings.coins);
            PlayerPrefs.SetInt("pointsInLevelSix",           GeneralSettings.world2Points[0]);
            // Writes the three values to disk now rather than waiting for the application to quit.
            PlayerPrefs.Save();
        }
    }   //END WIN
    void CallFinishLevelHolder()
    {
        // Runs 1.1 seconds after the win through Invoke. The object is deactivated after the high
        // score menu is shown, which also stops this script's Update; the message goes to the high
        // score script's object, not this one.
        gameController.ResetCombo();
        gameController.menuManager.ShowMenu(gameController.menus.highScoreMenu);
        gameObject.SetActive(false);
        gameController.scripts.highScoreScript.SendMessage("FinishHolderInHighScoreMenu");
    }   //END CALL FINISH LEVEL
    void FindHiddenObjects()
    {
        if (GeneralSettings.world2GameNumberInLevel[0] == 6)
        {
            // The raycast runs every frame from the mouse position, even with no touch, but its
            // result is only used when exactly one touch is ending or cancelled. Taps therefore
            // count on release, and two-finger gestures are ignored.
            string result = gameController.RaycastFunct2D(Input.mousePosition);
            if (Input.touchCount == 1)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
                {
                    // A release that ends a pan or a zoom of the image is not treated as a tap.
                    if (!Variables.isMovingZoomedImage && !Variables.isZooming)
                    {
                        if (result.Equals("Background"))
                        {
                            gameController.WrongAnswer();
                        }
                        else
                        {
                            // An empty result, the button bar or the buy-coins control counts as
                            // neither right nor wrong; returning here also skips ComboByTime for
                            // this frame.
                            if (result.Equals(string.Empty) || result.Equals("Buttons") || result.Equals("BuyCoins"))
                            {
                                return;
                            }
                            else
                            {
                                // Any other result is taken as the name of a hidden object that
                                // has an AnimationHolder child.
                                GameObject.Find(result + "/AnimationHolder").animation.Play();
                                // SetBingo runs before FillCombo, so the multiplier it shows
                                // reflects the combo flags as they were before this find.
                                SetBingo(result);
                                // Turning the collider off stops later raycasts from hitting this
                                // object, so each object is counted once.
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
            // Runs every frame while game six is active, whether or not anything was tapped,
            // except after the early return above.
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
            // Calling Play on the state that is already current does not restart it without an
            // explicit time, so passing normalizedTime 0 replays the bingo. Layer -1 lets the
            // Animator find the layer that holds the state.
            gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash, -1, 0f);
        }

        //PLAY THE ANIMATION
        else gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash);

        // The bingo marker is moved onto the found object.
        gameController.bingos.bingo.transform.position = GameObject.Find(result).transform.position;

        // The flags are tested from 2x upward and the first true one wins. For example, if combo2x
        // and combo4x were both set the text would read X2, and with none set it reads X1.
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
