/*
 * Runs the level-four time-attack round over thirty-two objects. Start binds a translated word to
 * each object and schedules StartTimeAttackMode. That method fills the controller's dictionary,
 * shuffles it, and shows four words. While Variables.startGame is true, Update handles finished
 * taps as finds or misses and then checks the controller's TimeInt. The round ends when TimeInt
 * reaches 0, however many objects were found. It then adds coins and points to PlayerPrefs, saving
 * no game counter, and opens the high-score menu 1.1 seconds later. Every stage requires the
 * FourTimeAttackMode counter to equal 1, and nothing in this class changes that counter.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelFourTimeAttack : MonoBehaviour
{
    /// <summary>
    /// Controller of level four, which supplies the timer, score, combo, item texts and menus used
    /// here.
    /// </summary>
    public GameControllerLevelFour gameControllerTA;
    /// <summary>
    /// Start indexes 0 to 31, so at least thirty-two entries with HiddenObject components are
    /// needed.
    /// </summary>
    public GameObject[] hiddenObjectsInThisGame;

    /// <summary>
    /// Keys of the shuffled dictionary; only the first four are used, to fill the opening item
    /// texts.
    /// </summary>
    List<string> keys;

    /// <summary>
    /// Name and translated word of the last find, passed to ChangeObjectInList.
    /// </summary>
    string key, value;
    int pointsPerObject;
    /// <summary>
    /// Kept so SetBingo can test whether the bingo animator is already in the bingo state.
    /// </summary>
    AnimatorStateInfo stateInfo;

    void Start()
    {
        key = value = string.Empty;
        pointsPerObject = GeneralSettings.POINTS_PER_OBJECT;

        //assign words
        hiddenObjectsInThisGame[0].GetComponent<HiddenObject>().translatedWord = LanguageManager.whiteRoses;
        // Every index from 0 to 31 is bound to one word, so reordering the scene array changes
        // which word names which object.
        hiddenObjectsInThisGame[1].GetComponent<HiddenObject>().translatedWord = LanguageManager.comb;
        hiddenObjectsInThisGame[2].GetComponent<HiddenObject>().translatedWord = LanguageManager.anchor;
        hiddenObjectsInThisGame[3].GetComponent<HiddenObject>().translatedWord = LanguageManager.clock;
        hiddenObjectsInThisGame[4].GetComponent<HiddenObject>().translatedWord = LanguageManager.key;
        hiddenObjectsInThisGame[5].GetComponent<HiddenObject>().translatedWord = LanguageManager.faucet;
        hiddenObjectsInThisGame[6].GetComponent<HiddenObject>().translatedWord = LanguageManager.wreath;
        hiddenObjectsInThisGame[7].GetComponent<HiddenObject>().translatedWord = LanguageManager.nest;
        hiddenObjectsInThisGame[8].GetComponent<HiddenObject>().translatedWord = LanguageManager.bell;
        hiddenObjectsInThisGame[9].GetComponent<HiddenObject>().translatedWord = LanguageManager.target;
        hiddenObjectsInThisGame[10].GetComponent<HiddenObject>().translatedWord = LanguageManager.lobster;
        hiddenObjectsInThisGame[11].GetComponent<HiddenObject>().translatedWord = LanguageManager.handGrenade;
        hiddenObjectsInThisGame[12].GetComponent<HiddenObject>().translatedWord = LanguageManager.coins;
        hiddenObjectsInThisGame[13].GetComponent<HiddenObject>().translatedWord = LanguageManager.heart;
        hiddenObjectsInThisGame[14].GetComponent<HiddenObject>().translatedWord = LanguageManager.record;
        hiddenObjectsInThisGame[15].GetComponent<HiddenObject>().translatedWord = LanguageManager.angels;
        hiddenObjectsInThisGame[16].GetComponent<HiddenObject>().translatedWord = LanguageManager.cocktail;
        hiddenObjectsInThisGame[17].GetComponent<HiddenObject>().translatedWord = LanguageManager.firelock;
        hiddenObjectsInThisGame[18].GetComponent<HiddenObject>().translatedWord = LanguageManager.saber;
        hiddenObjectsInThisGame[19].GetComponent<HiddenObject>().translatedWord = LanguageManager.bread;
        hiddenObjectsInThisGame[20].GetComponent<HiddenObject>().translatedWord = LanguageManager.backpack;
        hiddenObjectsInThisGame[21].GetComponent<HiddenObject>().translatedWord = LanguageManager.butterfly;
        hiddenObjectsInThisGame[22].GetComponent<HiddenObject>().translatedWord = LanguageManager.frenchHorn;
        hiddenObjectsInThisGame[23].GetComponent<HiddenObject>().translatedWord = LanguageManager.buddha;
        hiddenObjectsInThisGame[24].GetComponent<HiddenObject>().translatedWord = LanguageManager.lizard;
        hiddenObjectsInThisGame[25].GetComponent<HiddenObject>().translatedWord = LanguageManager.letterK;
        hiddenObjectsInThisGame[26].GetComponent<HiddenObject>().translatedWord = LanguageManager.hammer;
        hiddenObjectsInThisGame[27].GetComponent<HiddenObject>().translatedWord = LanguageManager.sandwich;
        hiddenObjectsInThisGame[28].GetComponent<HiddenObject>().translatedWord = LanguageManager.baseballGlove;
        hiddenObjectsInThisGame[29].GetComponent<HiddenObject>().translatedWord = LanguageManager.rabbit;
        hiddenObjectsInThisGame[30].GetComponent<HiddenObject>().translatedWord = LanguageManager.umbrella;
        hiddenObjectsInThisGame[31].GetComponent<HiddenObject>().translatedWord = LanguageManager.pipe;

        //start StartTimeAttackMode after gameControllerTA.startGameTime seconds
        Invoke("StartTimeAttackMode", gameControllerTA.startGameTime);
    }

    void StartTimeAttackMode()
    {
        // Only the time-attack counter is checked, not a level-five or level-four game number; a
        // value other than 1 leaves the round unset.
        if (GeneralSettings.gameNumberInLevel[(int)Level.FourTimeAttackMode] == 1)
        {
            Variables.startGame = true;

            for (int i = 0; i < hiddenObjectsInThisGame.Length; i++)
            {
                // All thirty-two colliders start off; the EnableCollider calls at the end are what
                // turn colliders on.
                hiddenObjectsInThisGame[i].collider2D.enabled = false;
            }

            gameControllerTA.hiddenObjectsDictionary = new Dictionary<string, string>(hiddenObjectsInThisGame.Length);
            for (int i = 0; i < hiddenObjectsInThisGame.Length; i++)
            {
                // Add throws if two of the thirty-two objects share a hiddenObjectName.
                gameControllerTA.hiddenObjectsDictionary.Add(hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().hiddenObjectName, hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().translatedWord);
            }

            // The shuffled result replaces the controller's dictionary, so the four opening words
            // can differ between plays.
            gameControllerTA.hiddenObjectsDictionary = Randomness.ShuffleStringsDictionary(gameControllerTA.hiddenObjectsDictionary);

            keys = new List<string>(gameControllerTA.hiddenObjectsDictionary.Keys);

            // Only four item texts are filled, from keys[0] to keys[3].
            gameControllerTA.items.item1text.text = gameControllerTA.hiddenObjectsDictionary[keys[0]];
            gameControllerTA.items.item2text.text = gameControllerTA.hiddenObjectsDictionary[keys[1]];
            gameControllerTA.items.item3text.text = gameControllerTA.hiddenObjectsDictionary[keys[2]];
            gameControllerTA.items.item4text.text = gameControllerTA.hiddenObjectsDictionary[keys[3]];

            // EnableCollider is called once per item slot, NUMBER_OF_ITEMS times.
            for (int i = 0; i < GeneralSettings.NUMBER_OF_ITEMS; i++)
            {
                gameControllerTA.EnableCollider();
            }
        }
    }

    void Update()
    {
        if (Variables.startGame)
        {
            // Finds are handled before the time check, so a tap in the frame the timer hits zero
            // still scores.
            FindHiddenObjects();
            WinTimeAttack();
        }
    }

    void WinTimeAttack()
    {
        // The end condition is TimeInt equal to 0, not a find count. Finding all thirty-two early
        // does not end the round; it ends when the timer reaches 0.
        if (GeneralSettings.gameNumberInLevel[(int)Level.FourTimeAttackMode] == 1 && gameControllerTA.TimeInt == 0)
        {
            print("time int < 0");

            // Clearing the flag stops Update from reaching this method again, so coins and points
            // are added once.
            Variables.startGame = false;

            Invoke("CallFinishLevelHolder", 1.1f);

            GeneralSettings.gameNumberInLevel[(int)Level.FourTimeAttackMode] = GeneralSettings.gameNumberInLevel[(int)Level.FourTimeAttackMode];

            // Coins rise by coinsAddedOnEndOfLevel, and this run's pointsSum is added to the
            // stored time-attack total. For example, 500 stored plus 80 earned saves 580.
            GeneralSettings.coins += GeneralSettings.coinsAddedOnEndOfLevel;
            GeneralSettings.points[(int)Level.FourTimeAttackMode] += gameControllerTA.pointsSum;
            // Only coins and pointsInLevelFourTA are written; no game-number key is saved here.
            PlayerPrefs.SetInt("coins", GeneralSettings.coins);
            PlayerPrefs.SetInt("pointsInLevelFourTA", GeneralSettings.points[(int)Level.FourTimeAttackMode]);
            PlayerPrefs.Save();
        }
    }

    void CallFinishLevelHolder()
    {
        // Runs 1.1 seconds after time runs out. It resets the combo, shows the high-score menu,
        // deactivates this object, then messages the high-score script.
        gameControllerTA.ResetCombo();
        gameControllerTA.menuManager.ShowMenu(gameControllerTA.menus.highScoreMenu);
        this.gameObject.SetActive(false);
        gameControllerTA.scripts.highScoreScript.SendMessage("FinishHolderInHighScoreMenu");
    }

    void FindHiddenObjects()
    {
        //if system found hidden object
        if (GeneralSettings.gameNumberInLevel[(int)Level.FourTimeAttackMode] == 1)
        {
            // The ray is cast at the mouse position every frame, but the result is used only when
            // exactly one touch has ended or been cancelled.
            string result = gameControllerTA.RaycastFunct2D(Input.mousePosition);

            if (Input.touchCount == 1)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
                {
                    // Taps that finish panning or zooming the image are ignored.
                    if (!Variables.isMovingZoomedImage && !Variables.isZooming)
                    {
                        if (result.Equals("Background"))
                        {
                            // A background tap is a wrong answer; ComboByTime still runs
                            // afterwards.
                            gameControllerTA.WrongAnswer();
                        }
                        else if (result.Equals(string.Empty) || result.Equals("Buttons"))
                        {
                            // Empty and button results return at once, skipping ComboByTime for
                            // that frame.
                            return;
                        }
                        else if (result.Equals("BuyCoins"))
                        {
                            return;
                        }
                        else
                        {
                            // Any other result is taken as a hidden object's name; GameObject.Find
                            // needs an AnimationHolder child with an Animation component.
                            GameObject.Find(result + "/AnimationHolder").animation.Play();

                            SetBingo(result);
                            // Switching the collider off keeps the object from being counted
                            // twice. numberOfHiddenObjects still rises, though the end of the
                            // round does not depend on it.
                            GameObject.Find(result).collider2D.enabled = false;
                            gameControllerTA.numberOfHiddenObjects++;
                            gameControllerTA.AddScore(pointsPerObject);
                            // The found object's HiddenObject name and word are handed to the
                            // controller's ChangeObjectInList.
                            key = GameObject.Find(result).GetComponent<HiddenObject>().hiddenObjectName;
                            value = GameObject.Find(result).GetComponent<HiddenObject>().translatedWord;
                            gameControllerTA.ChangeObjectInList(key,value);
                            gameControllerTA.FillCombo();
                            gameControllerTA.ResetWrongAnswers();
                            gameControllerTA.DisableHint();
                        }
                    }
                }
            }
            // Runs on every frame that did not return early, including frames without a tap.
            gameControllerTA.ComboByTime();
        }
    }

    void SetBingo(string result)
    {
        // Read each time so a bingo already in progress can be detected.
        stateInfo = gameControllerTA.bingos.bingoAnimator.GetCurrentAnimatorStateInfo(0);

        if (stateInfo.nameHash == gameControllerTA.bingos.bingoStateHash)
        {
            // Playing at normalized time 0 on layer -1 restarts the running bingo state, so quick
            // successive finds each show it from the start.
            gameControllerTA.bingos.bingoAnimator.Play(gameControllerTA.bingos.bingoStateHash, -1, 0f);
        }

        else gameControllerTA.bingos.bingoAnimator.Play(gameControllerTA.bingos.bingoStateHash);
        // The bingo marker is moved onto the object just found.
        gameControllerTA.bingos.bingo.transform.position = GameObject.Find(result).transform.position;

        // The first true flag from 2x to 6x sets the text. If combo2x and combo6x are both set it
        // shows X2; if none are set it shows X1.
        if (gameControllerTA.combos.combo2x == true)
        {
            gameControllerTA.bingos.bingoMultiplierText.text = "X2";
        }
        else if (gameControllerTA.combos.combo3x == true)
        {
            gameControllerTA.bingos.bingoMultiplierText.text = "X3";
        }
        else if (gameControllerTA.combos.combo4x == true)
        {
            gameControllerTA.bingos.bingoMultiplierText.text = "X4";
        }
        else if (gameControllerTA.combos.combo5x == true)
        {
            gameControllerTA.bingos.bingoMultiplierText.text = "X5";
        }
        else if (gameControllerTA.combos.combo6x == true)
        {
            gameControllerTA.bingos.bingoMultiplierText.text = "X6";
        }
        else
        {
            gameControllerTA.bingos.bingoMultiplierText.text = "X1";
        }
    }
}
