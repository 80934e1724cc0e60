/*
 * Runs the fifth hidden-object round of level five. After a delay it fills the controller's
 * dictionary with the twelve scene objects and their translated words, shuffles it, and shows the
 * first four words in the item list. While Variables.startGame is set, each frame checks a
 * finished touch through the controller's raycast, treats a named hit as a find, and then tests
 * whether all twelve have been found. Every stage first checks that the level-five entry of
 * GeneralSettings.gameNumberInLevel is 5. Winning advances that counter, stores coins and points
 * in PlayerPrefs, and opens the high-score menu 1.1 seconds later.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelFiveGameFive : MonoBehaviour
{
    public GameControllerLevelFive gameController;
    /// <summary>
    /// Scene objects that carry a HiddenObject component. Start writes indexes 0 to 11, so the
    /// array needs at least twelve entries, and Win waits for exactly twelve finds.
    /// </summary>
    public GameObject[] hiddenObjectsInThisGame;

    /// <summary>
    /// Keys of the shuffled dictionary, used only in StartGame to pick the four words shown first.
    /// The dictionary must hold at least four entries or keys[3] throws.
    /// </summary>
    List<string> keys;

    /// <summary>
    /// Name and translated word of the most recent find, handed to ChangeObjectInList.
    /// </summary>
    string key, value;
    int pointsPerObject;
    /// <summary>
    /// Kept only so SetBingo can compare the bingo animator's current layer-0 state with the bingo
    /// state hash.
    /// </summary>
    AnimatorStateInfo stateInfo;

    void Start()
    {
        key = value = string.Empty;
        pointsPerObject = GeneralSettings.POINTS_PER_OBJECT;

        // Index order here decides which LanguageManager word belongs to which scene object. The
        // words must be set before the delayed StartGame copies them into the dictionary.
        hiddenObjectsInThisGame[0].GetComponent<HiddenObject>().translatedWord = LanguageManager.goldenFrame;
        hiddenObjectsInThisGame[1].GetComponent<HiddenObject>().translatedWord = LanguageManager.mask;
        hiddenObjectsInThisGame[2].GetComponent<HiddenObject>().translatedWord = LanguageManager.guitar;
        hiddenObjectsInThisGame[3].GetComponent<HiddenObject>().translatedWord = LanguageManager.pitcher;
        hiddenObjectsInThisGame[4].GetComponent<HiddenObject>().translatedWord = LanguageManager.angel;
        hiddenObjectsInThisGame[5].GetComponent<HiddenObject>().translatedWord = LanguageManager.bells;
        hiddenObjectsInThisGame[6].GetComponent<HiddenObject>().translatedWord = LanguageManager.cocktail;
        hiddenObjectsInThisGame[7].GetComponent<HiddenObject>().translatedWord = LanguageManager.coffee;
        hiddenObjectsInThisGame[8].GetComponent<HiddenObject>().translatedWord = LanguageManager.shavingBrush;
        hiddenObjectsInThisGame[9].GetComponent<HiddenObject>().translatedWord = LanguageManager.clown;
        hiddenObjectsInThisGame[10].GetComponent<HiddenObject>().translatedWord = LanguageManager.binoculars;
        hiddenObjectsInThisGame[11].GetComponent<HiddenObject>().translatedWord = LanguageManager.santaClaus;

        // Setup waits gameController.startGameTime seconds. The game-number check inside StartGame
        // then decides whether anything happens.
        Invoke("StartGame", gameController.startGameTime);
    }

    void StartGame()
    {
        // With the counter at any other value, for example 4, this call does nothing and the round
        // is never set up.
        if (GeneralSettings.gameNumberInLevel[(int)Level.LevelFive] == 5)
        {
            Variables.startGame = true;

            for (int i = 0; i < hiddenObjectsInThisGame.Length; i++)
            {
                // Every object's collider is switched off here. Turning colliders back on is left
                // to the EnableCollider calls at the end.
                hiddenObjectsInThisGame[i].collider2D.enabled = false;
            }

            // Keys are hiddenObjectName values, so two objects with the same name make Add throw.
            gameController.hiddenObjectsDictionary = new Dictionary<string, string>(hiddenObjectsInThisGame.Length);
            for (int i = 0; i < hiddenObjectsInThisGame.Length; i++)
            {
                gameController.hiddenObjectsDictionary.Add(hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().hiddenObjectName, hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().translatedWord);
            }

            // The returned dictionary replaces the controller's. The key list below is read from
            // the shuffled result, so the opening four words can differ between plays.
            gameController.hiddenObjectsDictionary = Randomness.ShuffleStringsDictionary(gameController.hiddenObjectsDictionary);

            keys = new List<string>(gameController.hiddenObjectsDictionary.Keys);

            gameController.items.item1text.text = gameController.hiddenObjectsDictionary[keys[0]];
            gameController.items.item2text.text = gameController.hiddenObjectsDictionary[keys[1]];
            gameController.items.item3text.text = gameController.hiddenObjectsDictionary[keys[2]];
            gameController.items.item4text.text = gameController.hiddenObjectsDictionary[keys[3]];

            // EnableCollider is called once per on-screen item slot, NUMBER_OF_ITEMS times in all.
            for (int i = 0; i < GeneralSettings.NUMBER_OF_ITEMS; i++)
            {
                gameController.EnableCollider();
            }
        }
    }
    
    void Update()
    {
        if (Variables.startGame)
        {
            // Finding runs before Win, so a find made in this frame is counted by the same frame's
            // win test.
            FindHiddenObjects();
            Win();
        }
    }
    
    void Win()
    {
        // Twelve matches the number of words assigned in Start; with 11 found nothing happens yet.
        if (GeneralSettings.gameNumberInLevel[(int)Level.LevelFive] == 5 && gameController.numberOfHiddenObjects == 12)
        {
            // Clearing the flag stops Update from reaching Win again, so the rewards below are
            // granted once.
            Variables.startGame = false;

            Invoke("CallFinishLevelHolder", 1.1f);

            // The counter moves from 5 to 6, after which every check in this class fails and the
            // round stops responding. The new value is saved under levelFiveGameNumber.
            GeneralSettings.gameNumberInLevel[(int)Level.LevelFive]++;

            GeneralSettings.coins += GeneralSettings.coinsAddedOnEndOfLevel;
            // Points accumulate: a stored total of 300 plus 120 earned this round saves 420.
            GeneralSettings.points[(int)Level.LevelFive] += gameController.pointsSum;
            PlayerPrefs.SetInt("levelFiveGameNumber", GeneralSettings.gameNumberInLevel[(int)Level.LevelFive]);
            PlayerPrefs.SetInt("coins", GeneralSettings.coins);
            PlayerPrefs.SetInt("pointsInLevelFive", GeneralSettings.points[(int)Level.LevelFive]);
            PlayerPrefs.Save();
        }
    }

    void CallFinishLevelHolder()
    {
        gameController.ResetCombo();
        gameController.menuManager.ShowMenu(gameController.menus.highScoreMenu);
        // The combo is reset and the high-score menu is shown before this round's object is
        // deactivated and the high-score script is told to finish.
        this.gameObject.SetActive(false);
        gameController.scripts.highScoreScript.SendMessage("FinishHolderInHighScoreMenu");
    }

    void FindHiddenObjects()
    {
        //if system found hidden object
        if (GeneralSettings.gameNumberInLevel[(int)Level.LevelFive] == 5)
        {
            // The raycast runs at the mouse position every frame, touch or not. Its result is used
            // only when exactly one touch has just ended or been cancelled.
            string result = gameController.RaycastFunct2D(Input.mousePosition);

            if (Input.touchCount == 1)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
                {
                    // Taps that end a pan or zoom of the image are ignored.
                    if (!Variables.isMovingZoomedImage && !Variables.isZooming)
                    {
                        if (result.Equals("Background"))
                        {
                            // Tapping the background counts as a wrong answer; ComboByTime still
                            // runs afterwards.
                            gameController.WrongAnswer();
                        }
                        else if (result.Equals(string.Empty) || result.Equals("Buttons"))
                        {
                            // Empty results and button hits return at once, which also skips
                            // ComboByTime for that frame.
                            return;
                        }
                        else if (result.Equals("BuyCoins"))
                        {
                            return;
                        }
                        else
                        {
                            // Any other result is taken as a hidden object's name. GameObject.Find
                            // needs a child named AnimationHolder with an Animation component
                            // under it.
                            GameObject.Find(result + "/AnimationHolder").animation.Play();

                            SetBingo(result);
                            // Switching the collider off keeps the same object from being counted
                            // twice.
                            GameObject.Find(result).collider2D.enabled = false;
                            gameController.numberOfHiddenObjects++;
                            gameController.AddScore(pointsPerObject);

                            key = GameObject.Find(result).GetComponent<HiddenObject>().hiddenObjectName;
                            value = GameObject.Find(result).GetComponent<HiddenObject>().translatedWord;
                            // The found object's name and word are read from its HiddenObject and
                            // passed to the controller.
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

    void SetBingo(string result)
    {
        // If the bingo state is already playing, Play on layer -1 at normalized time 0 restarts it
        // from the beginning. Otherwise the state is simply started.
        stateInfo = gameController.bingos.bingoAnimator.GetCurrentAnimatorStateInfo(0);

        if (stateInfo.nameHash == gameController.bingos.bingoStateHash)
        {
            gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash, -1, 0f);
        }

        else gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash);
        // The bingo marker moves to the found object's position.
        gameController.bingos.bingo.transform.position = GameObject.Find(result).transform.position;

        // The first set flag, checked from 2x up to 6x, picks the text. If combo3x and combo5x are
        // both set it shows X3; if none are set it shows X1.
        if (gameController.combos.combo2x == true)
        {
            gameController.bingos.bingoMultiplierText.text = "X2";
        }
        else if (gameController.combos.combo3x == true)
        {
            gameController.bingos.bingoMultiplierText.text = "X3";
        }
        else if (gameController.combos.combo4x == true)
        {
            gameController.bingos.bingoMultiplierText.text = "X4";
        }
        else if (gameController.combos.combo5x == true)
        {
            gameController.bingos.bingoMultiplierText.text = "X5";
        }
        else if (gameController.combos.combo6x == true)
        {
            gameController.bingos.bingoMultiplierText.text = "X6";
        }
        else
        {
            gameController.bingos.bingoMultiplierText.text = "X1";
        }
    }
}
