/*
 * Drives the fourth hidden-object round of level five in ten objects. Start binds translated words
 * to the scene objects and schedules StartGame. StartGame builds and shuffles the controller's
 * name-to-word dictionary and fills the four visible item texts. Update then calls
 * FindHiddenObjects and Win each frame while Variables.startGame is true. All of these act only
 * while the level-five game counter equals 4. Win raises the counter, saves it with coins and
 * points, and closes the round through the high-score menu.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelFiveGameFour : MonoBehaviour
{
    public GameControllerLevelFive gameController;
    /// <summary>
    /// Needs at least ten entries with HiddenObject components, because Start indexes 0 to 9 and
    /// Win waits for ten finds.
    /// </summary>
    public GameObject[] hiddenObjectsInThisGame;

    /// <summary>
    /// Filled in StartGame from the shuffled dictionary; its first four keys choose the opening
    /// item words.
    /// </summary>
    List<string> keys;

    /// <summary>
    /// Last found object's name and translated word, sent to ChangeObjectInList.
    /// </summary>
    string key, value;
    int pointsPerObject;
    /// <summary>
    /// Holds the bingo animator's layer-0 state so SetBingo can tell whether the bingo animation is
    /// already running.
    /// </summary>
    AnimatorStateInfo stateInfo;

    void Start()
    {
        key = value = string.Empty;
        pointsPerObject = GeneralSettings.POINTS_PER_OBJECT;

        // Each index is tied to one LanguageManager word, so reordering the array in the scene
        // changes which word names which object.
        hiddenObjectsInThisGame[0].GetComponent<HiddenObject>().translatedWord = LanguageManager.pitcher;
        hiddenObjectsInThisGame[1].GetComponent<HiddenObject>().translatedWord = LanguageManager.jamJar;
        hiddenObjectsInThisGame[2].GetComponent<HiddenObject>().translatedWord = LanguageManager.balletShoes;
        hiddenObjectsInThisGame[3].GetComponent<HiddenObject>().translatedWord = LanguageManager.books;
        hiddenObjectsInThisGame[4].GetComponent<HiddenObject>().translatedWord = LanguageManager.timer;
        hiddenObjectsInThisGame[5].GetComponent<HiddenObject>().translatedWord = LanguageManager.monkey;
        hiddenObjectsInThisGame[6].GetComponent<HiddenObject>().translatedWord = LanguageManager.ship;
        hiddenObjectsInThisGame[7].GetComponent<HiddenObject>().translatedWord = LanguageManager.present;
        hiddenObjectsInThisGame[8].GetComponent<HiddenObject>().translatedWord = LanguageManager.binoculars;
        hiddenObjectsInThisGame[9].GetComponent<HiddenObject>().translatedWord = LanguageManager.frog;
        
        // StartGame runs once after gameController.startGameTime seconds, and only does work if
        // the counter is then 4.
        Invoke("StartGame", gameController.startGameTime);
    }

    void StartGame()
    {
        // For example, a saved counter of 5 makes this a no-op.
        if (GeneralSettings.gameNumberInLevel[(int)Level.LevelFive] == 4)
        {
            Variables.startGame = true;

            for (int i = 0; i < hiddenObjectsInThisGame.Length; i++)
            {
                // All ten colliders start disabled; the controller's EnableCollider calls below
                // are what turn colliders on.
                hiddenObjectsInThisGame[i].collider2D.enabled = false;
            }

            gameController.hiddenObjectsDictionary = new Dictionary<string, string>(hiddenObjectsInThisGame.Length);
            for (int i = 0; i < hiddenObjectsInThisGame.Length; i++)
            {
                // Add throws if two objects share a hiddenObjectName.
                gameController.hiddenObjectsDictionary.Add(hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().hiddenObjectName, hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().translatedWord);
            }

            // Shuffling before reading the keys makes the four words shown first vary between
            // plays.
            gameController.hiddenObjectsDictionary = Randomness.ShuffleStringsDictionary(gameController.hiddenObjectsDictionary);

            keys = new List<string>(gameController.hiddenObjectsDictionary.Keys);

            // keys[0] to keys[3] require at least four objects in the dictionary.
            gameController.items.item1text.text = gameController.hiddenObjectsDictionary[keys[0]];
            gameController.items.item2text.text = gameController.hiddenObjectsDictionary[keys[1]];
            gameController.items.item3text.text = gameController.hiddenObjectsDictionary[keys[2]];
            gameController.items.item4text.text = gameController.hiddenObjectsDictionary[keys[3]];

            // One EnableCollider call per item slot, NUMBER_OF_ITEMS times.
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
            // The find is handled first so Win sees this frame's count.
            FindHiddenObjects();
            Win();
        }
    }
    
    void Win()
    {
        // Ten equals the number of words bound in Start, so the round ends on the tenth find.
        if (GeneralSettings.gameNumberInLevel[(int)Level.LevelFive] == 4 && gameController.numberOfHiddenObjects == 10)
        {
            // Turning the flag off stops further Update work, so coins and points are added only
            // once.
            Variables.startGame = false;

            Invoke("CallFinishLevelHolder", 1.1f);

            // Moving the counter from 4 to 5 disables every check in this class. The saved
            // levelFiveGameNumber value keeps it that way on the next load.
            GeneralSettings.gameNumberInLevel[(int)Level.LevelFive]++;

            GeneralSettings.coins += GeneralSettings.coinsAddedOnEndOfLevel;
            // The round's pointsSum is added to, not replacing, the stored level-five total.
            GeneralSettings.points[(int)Level.LevelFive] += gameController.pointsSum;
            PlayerPrefs.SetInt("levelFiveGameNumber", GeneralSettings.gameNumberInLevel[(int)Level.LevelFive]);
            PlayerPrefs.SetInt("coins", GeneralSettings.coins);
            PlayerPrefs.SetInt("pointsInLevelFive", GeneralSettings.points[(int)Level.LevelFive]);
            PlayerPrefs.Save();
        }
    }

    void CallFinishLevelHolder()
    {
        // Called 1.1 seconds after the win. It resets the combo, shows the high-score menu,
        // deactivates this object, then messages the high-score script.
        gameController.ResetCombo();
        gameController.menuManager.ShowMenu(gameController.menus.highScoreMenu);
        this.gameObject.SetActive(false);
        gameController.scripts.highScoreScript.SendMessage("FinishHolderInHighScoreMenu");
    }

    void FindHiddenObjects()
    {
        //if system found hidden object
        if (GeneralSettings.gameNumberInLevel[(int)Level.LevelFive] == 4)
        {
            // The ray is cast from the mouse position each frame, but acted on only when exactly
            // one touch ends or is cancelled.
            string result = gameController.RaycastFunct2D(Input.mousePosition);

            if (Input.touchCount == 1)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
                {
                    // Skips taps that finish panning or zooming the image.
                    if (!Variables.isMovingZoomedImage && !Variables.isZooming)
                    {
                        if (result.Equals("Background"))
                        {
                            // A background tap is a wrong answer, and ComboByTime still runs after
                            // it.
                            gameController.WrongAnswer();
                        }
                        else if (result.Equals(string.Empty) || result.Equals("Buttons"))
                        {
                            // Empty results and button hits leave early, skipping ComboByTime this
                            // frame.
                            return;
                        }
                        else if (result.Equals("BuyCoins"))
                        {
                            return;
                        }
                        else
                        {
                            // Any other result is used as a hidden object's name, and its
                            // AnimationHolder child's Animation is played.
                            GameObject.Find(result + "/AnimationHolder").animation.Play();

                            SetBingo(result);
                            // The collider goes off so a second tap on the same object cannot
                            // count again.
                            GameObject.Find(result).collider2D.enabled = false;
                            gameController.numberOfHiddenObjects++;
                            gameController.AddScore(pointsPerObject);

                            // The object's name and word come from its HiddenObject component and
                            // go to ChangeObjectInList.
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

    void SetBingo(string result)
    {
        stateInfo = gameController.bingos.bingoAnimator.GetCurrentAnimatorStateInfo(0);

        // If the bingo state is already current, Play at normalized time 0 restarts it. Otherwise
        // it is started normally.
        if (stateInfo.nameHash == gameController.bingos.bingoStateHash)
        {
            gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash, -1, 0f);
        }

        else gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash);
        // The bingo effect is placed on the found object.
        gameController.bingos.bingo.transform.position = GameObject.Find(result).transform.position;

        // Text follows the first true flag from 2x to 6x; with only combo4x set it reads X4, with
        // none set X1.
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
