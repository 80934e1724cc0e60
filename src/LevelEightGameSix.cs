/*
 * Runs the sixth hidden-object game of level eight, which is active only while
 * GeneralSettings.world2GameNumberInLevel[4] equals 6. Start gives each of 32 scene objects its
 * localized word, then schedules StartGame after the controller's start delay. StartGame builds
 * the controller's name-to-word dictionary, shuffles it and trims it to 12 entries. From then on,
 * Update polls taps through FindHiddenObjects and checks for the win each frame. Progress lives in
 * shared state: Variables.startGame gates the loop, and gameController.numberOfHiddenObjects
 * counts finds until Win saves the results and hands over to the high-score menu.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class LevelEightGameSix : MonoBehaviour
{
    #region Variables
    /// <summary>
    /// Holds the state shared with the other level-eight games: the dictionary, found count, score,
    /// combo flags, bingo animator and menus.
    /// </summary>
    public GameControllerLevelEight gameController;
    //Top level objects that will be hidden in the game
    public GameObject[] hiddenObjectsInThisGame;

    //Dictionary that will be shown for Items
    private List<string> keys;
    /// <summary>
    /// Name and word of the most recently found object, passed to
    /// gameController.ChangeObjectInList.
    /// </summary>
    private string key;
    private string value;

    /// <summary>
    /// Copied from GeneralSettings.POINTS_PER_OBJECT in Start and added to the score for each find.
    /// </summary>
    private int pointsPerObject;
    /// <summary>
    /// Reused by SetBingo to read the bingo animator's current layer-0 state.
    /// </summary>
    AnimatorStateInfo stateInfo;
    #endregion


    private void Start()
    {
        // Indices 0 to 31 are used directly below, so the inspector array needs at least 32
        // entries or Start throws before StartGame is scheduled.
        key = value = string.Empty;

        pointsPerObject = GeneralSettings.POINTS_PER_OBJECT;

        //Assign words that will be shown if bingo occur
        hiddenObjectsInThisGame[0].GetComponent<HiddenObject>().translatedWord = LanguageManager.butterfly;
        hiddenObjectsInThisGame[1].GetComponent<HiddenObject>().translatedWord = LanguageManager.clock;
        hiddenObjectsInThisGame[2].GetComponent<HiddenObject>().translatedWord = LanguageManager.pigeon;
        hiddenObjectsInThisGame[3].GetComponent<HiddenObject>().translatedWord = LanguageManager.cat;
        hiddenObjectsInThisGame[4].GetComponent<HiddenObject>().translatedWord = LanguageManager.angel;
        hiddenObjectsInThisGame[5].GetComponent<HiddenObject>().translatedWord = LanguageManager.parrot;
        hiddenObjectsInThisGame[6].GetComponent<HiddenObject>().translatedWord = LanguageManager.TeddyBears;
        hiddenObjectsInThisGame[7].GetComponent<HiddenObject>().translatedWord = LanguageManager.ship;
        hiddenObjectsInThisGame[8].GetComponent<HiddenObject>().translatedWord = LanguageManager.shoes;
        hiddenObjectsInThisGame[9].GetComponent<HiddenObject>().translatedWord = LanguageManager.radio;
        hiddenObjectsInThisGame[10].GetComponent<HiddenObject>().translatedWord = LanguageManager.mask;
        hiddenObjectsInThisGame[11].GetComponent<HiddenObject>().translatedWord = LanguageManager.heartBox;
        hiddenObjectsInThisGame[12].GetComponent<HiddenObject>().translatedWord = LanguageManager.pipe;
        hiddenObjectsInThisGame[13].GetComponent<HiddenObject>().translatedWord = LanguageManager.bee;
        hiddenObjectsInThisGame[14].GetComponent<HiddenObject>().translatedWord = LanguageManager.whiteRose;
        hiddenObjectsInThisGame[15].GetComponent<HiddenObject>().translatedWord = LanguageManager.seashell;
        hiddenObjectsInThisGame[16].GetComponent<HiddenObject>().translatedWord = LanguageManager.book;
        hiddenObjectsInThisGame[17].GetComponent<HiddenObject>().translatedWord = LanguageManager.hat;
        hiddenObjectsInThisGame[18].GetComponent<HiddenObject>().translatedWord = LanguageManager.bricks;
        hiddenObjectsInThisGame[19].GetComponent<HiddenObject>().translatedWord = LanguageManager.bullets;
        hiddenObjectsInThisGame[20].GetComponent<HiddenObject>().translatedWord = LanguageManager.crown;
        hiddenObjectsInThisGame[21].GetComponent<HiddenObject>().translatedWord = LanguageManager.duck;
        hiddenObjectsInThisGame[22].GetComponent<HiddenObject>().translatedWord = LanguageManager.key;
        hiddenObjectsInThisGame[23].GetComponent<HiddenObject>().translatedWord = LanguageManager.telephone;
        hiddenObjectsInThisGame[24].GetComponent<HiddenObject>().translatedWord = LanguageManager.hummingbird;
        hiddenObjectsInThisGame[25].GetComponent<HiddenObject>().translatedWord = LanguageManager.wreath;
        hiddenObjectsInThisGame[26].GetComponent<HiddenObject>().translatedWord = LanguageManager.cigar;
        hiddenObjectsInThisGame[27].GetComponent<HiddenObject>().translatedWord = LanguageManager.knightArmor;
        hiddenObjectsInThisGame[28].GetComponent<HiddenObject>().translatedWord = LanguageManager.gramophone;
        hiddenObjectsInThisGame[29].GetComponent<HiddenObject>().translatedWord = LanguageManager.chessPiece;
        hiddenObjectsInThisGame[30].GetComponent<HiddenObject>().translatedWord = LanguageManager.pen;
        hiddenObjectsInThisGame[31].GetComponent<HiddenObject>().translatedWord = LanguageManager.saddle;


        // The name-based Invoke means StartGame must keep exactly this name.
        Invoke("StartGame", gameController.startGameTime);
    }

    private void StartGame()
    {
        // The same script can be present while another game of level eight is current, so every
        // entry point checks that game number 6 is selected.
        if (GeneralSettings.world2GameNumberInLevel[4] == 6)
        {
            // Setting this flag turns on the per-frame Update loop in this script.
            Variables.startGame = true;

            for (int i = 0; i < hiddenObjectsInThisGame.Length; i++)
            {
                // All colliders start disabled so nothing can be tapped until
                // gameController.EnableCollider turns them back on below.
                hiddenObjectsInThisGame[i].collider2D.enabled = false;
            }

            //Create dictionary for each word in hiddenObjectsInThisGame
            gameController.hiddenObjectsDictionary = new Dictionary<string, string>(hiddenObjectsInThisGame.Length);

            //Add each tuple in dictionary
            for (int i = 0; i < hiddenObjectsInThisGame.Length; i++)
            {
                // Dictionary.Add throws on a repeated hiddenObjectName, so every object in the
                // array needs a distinct name.
                gameController.hiddenObjectsDictionary.Add(hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().hiddenObjectName,
                                                           hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().translatedWord);

            }

            //Shuffle dictionary so we don't have same oreder each time
            gameController.hiddenObjectsDictionary = Randomness.ShuffleStringsDictionary(gameController.hiddenObjectsDictionary);

            //Copy only 12 key words from dictionary (everything else from 12 to 32 we will remove)
            keys = new List<string>(gameController.hiddenObjectsDictionary.Keys);
            // Working from the end keeps lower indices stable while removing. With 32 keys this
            // deletes indices 31 down to 12, leaving 12 keys. With 12 or fewer, nothing is
            // removed.
            for (int i = keys.Count - 1; i >= 12; i--)
            {
                keys.RemoveAt(i);
            }

            //Copy every key that is not in "keys" and store it in list
            List<string> keysForRemoving = gameController.hiddenObjectsDictionary.Keys.Except(keys).ToList();

            //Remove them from dictionary
            foreach (string keyForRemoving in keysForRemoving)
            {
                // After this, the dictionary holds the same 12 names as keys, and Win's target of
                // 12 finds matches that size.
                gameController.hiddenObjectsDictionary.Remove(keyForRemoving);
            }

            //Copy values to Items
            gameController.items.item1text.text = gameController.hiddenObjectsDictionary[keys[0]];
            // keys[0] to keys[3] fill the four item slots, so at least four entries must remain.
            gameController.items.item2text.text = gameController.hiddenObjectsDictionary[keys[1]];
            gameController.items.item3text.text = gameController.hiddenObjectsDictionary[keys[2]];
            gameController.items.item4text.text = gameController.hiddenObjectsDictionary[keys[3]];

            // EnableCollider is called once per item slot, GeneralSettings.NUMBER_OF_ITEMS times.
            for (int i = 0; i < GeneralSettings.NUMBER_OF_ITEMS; i++)
            {
                gameController.EnableCollider();
            }
        }
    }

    /// <summary>
    /// FindHiddenObjects runs before Win, so a find made this frame can trigger the win check in
    /// the same frame.
    /// </summary>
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
        if (GeneralSettings.world2GameNumberInLevel[4] == 6 && gameController.numberOfHiddenObjects == 12)
        {
            // Clearing the flag stops Update at once, so the rewards below are granted only once,
            // although CallFinishLevelHolder runs 1.1 seconds later.
            Variables.startGame = false;
            Invoke("CallFinishLevelHolder", 1.1f);

            // Unlike the other games of this level, which increment the number, this writes 6
            // back, so the saved game number stays 6.
            GeneralSettings.world2GameNumberInLevel[4] = 6;
            // The coin reward and this game's pointsSum are added to the running totals and saved
            // under fixed PlayerPrefs keys. Save writes them to disk right away.
            GeneralSettings.coins = GeneralSettings.coins + GeneralSettings.coinsAddedOnEndOfLevel;
            GeneralSettings.world2Points[4] = GeneralSettings.world2Points[4] + gameController.pointsSum;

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
        // Runs through Invoke after the win. It resets the combo and shows the high-score menu
        // before this object is deactivated.
        gameController.ResetCombo();
        //Finish this level
        //FinishHolderInHighScoreMenu is invoked from HighScoreController script
        gameController.menuManager.ShowMenu(gameController.menus.highScoreMenu);
        this.gameObject.SetActive(false);
        // RequireReceiver makes Unity log an error if no component on highScoreScript's object has
        // a FinishHolderInHighScoreMenu method.
        gameController.scripts.highScoreScript.SendMessage("FinishHolderInHighScoreMenu", SendMessageOptions.RequireReceiver);
    }

    private void FindHiddenObjects()
    {
        if (GeneralSettings.world2GameNumberInLevel[4] == 6)
        {
            // The raycast runs every frame at the mouse position, which Unity maps to the touch
            // position on touch devices, and its result is used only on a finished single touch.
            string result = gameController.RaycastFunct2D(Input.mousePosition); //Function will return empty string if hit the blank space

            #region InputTouch
            //Android phone
            if (Input.touchCount == 1)
            {
                // A tap counts only when its single touch ends or is cancelled, not while the
                // finger is down.
                if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
                {
                    //Check if we hit hidden object
                    if (!Variables.isMovingZoomedImage && !Variables.isZooming)
                    {

                        // A tap on the bare background counts as a miss.
                        if (result.Equals("Background"))
                        {
                            gameController.WrongAnswer();
                        }
                        else if (result.Equals(string.Empty) || result.Equals("Buttons") || result.Equals("BuyCoins"))
                        {
                            // Returning here also skips ComboByTime for this frame. Empty results
                            // and the UI layers are otherwise ignored.
                            return;
                        }
                        else
                        {
                            // Any other name is treated as a hidden object, and its child
                            // "AnimationHolder" must exist or this call throws.
                            GameObject.Find(result + "/AnimationHolder").animation.Play();

                            SetBingo(result);

                            // Disabling the collider lets a found object count only once, because
                            // later raycasts can no longer hit it.
                            GameObject.Find(result).collider2D.enabled = false;
                            // This counter is what Win compares against 12.
                            gameController.numberOfHiddenObjects = gameController.numberOfHiddenObjects + 1;
                            gameController.AddScore(pointsPerObject);

                            /* we call ChangeObjectInList and pass two string: hiddenObjectName and translatedWord
                               because later we can change boolean in gameController script so we don't add score
                               for objects that we found but we know what are they,
                               this eliminate cheating mode, build in help
                               because we can't click on twice
                             */
                            key = GameObject.Find(result).GetComponent<HiddenObject>().hiddenObjectName;
                            // The object is looked up again by name, so hidden objects need unique
                            // names in the scene.
                            value = GameObject.Find(result).GetComponent<HiddenObject>().translatedWord;
                            gameController.ChangeObjectInList(key, value);

                            // Each successful find updates the combo, clears the wrong-answer
                            // streak and turns off the hint.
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
            // Runs every frame while this game is active, except on frames that return early
            // above.
            gameController.ComboByTime();
        }
    }

    private void SetBingo(string result)
    {
        // Animating Bingo
        stateInfo = gameController.bingos.bingoAnimator.GetCurrentAnimatorStateInfo(0);
        // If the bingo animation is already playing, it is restarted from normalized time 0 so
        // quick finds in a row each show it. Otherwise a plain Play starts it.
        if (stateInfo.nameHash == gameController.bingos.bingoStateHash)
        {
            //If we collect more than two object at some time 
            gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash, -1, 0f);
        }
        else gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash);
        // The bingo popup is placed at the found object's position.
        gameController.bingos.bingo.transform.position = GameObject.Find(result).transform.position;

        // The flags are checked from 2x up to 6x and the first true one sets the label. If none
        // are set, the label shows X1.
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
