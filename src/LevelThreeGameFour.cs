/*
 * Runs the fourth hidden-object stage of level three with ten objects. Start sets each object's
 * translated word by slot and delays StartGame by the controller's start time. If level three's
 * stage number is 4, StartGame raises Variables.startGame, shuffles a name-to-word dictionary on
 * the controller and shows four words. Each frame, Update checks for a single finished tap and
 * then for the tenth find. Winning saves coins, points and the next stage number, then hands over
 * to the high-score menu after 1.1 s.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelThreeGameFour : MonoBehaviour
{
    public GameControllerLevelThree gameController;
    public GameObject[] hiddenObjectsInThisGame;
    /// <summary>
    /// Key list copied from the shuffled dictionary; only indexes 0 to 3 are used.
    /// </summary>
    private List<string> keys;

    /// <summary>
    /// Hold the found object's name and translated word between reading them and calling
    /// ChangeObjectInList.
    /// </summary>
    private string key;
    private string value;

    private int pointsPerObject;

    /// <summary>
    /// Filled in SetBingo from the bingo animator's layer 0.
    /// </summary>
    private AnimatorStateInfo stateInfo;

    void Start()
    {
        key = value = string.Empty;
        pointsPerObject = GeneralSettings.POINTS_PER_OBJECT;
        // Slot order in the inspector must line up with these words; index 9 is read, so the array
        // needs at least ten objects.
        hiddenObjectsInThisGame[0].GetComponent<HiddenObject>().translatedWord = LanguageManager.horse;
        hiddenObjectsInThisGame[1].GetComponent<HiddenObject>().translatedWord = LanguageManager.securityCamera;
        hiddenObjectsInThisGame[2].GetComponent<HiddenObject>().translatedWord = LanguageManager.sculpture;
        hiddenObjectsInThisGame[3].GetComponent<HiddenObject>().translatedWord = LanguageManager.chair;
        hiddenObjectsInThisGame[4].GetComponent<HiddenObject>().translatedWord = LanguageManager.fish;
        hiddenObjectsInThisGame[5].GetComponent<HiddenObject>().translatedWord = LanguageManager.playingCards;
        hiddenObjectsInThisGame[6].GetComponent<HiddenObject>().translatedWord = LanguageManager.oranges;
        hiddenObjectsInThisGame[7].GetComponent<HiddenObject>().translatedWord = LanguageManager.glass;
        hiddenObjectsInThisGame[8].GetComponent<HiddenObject>().translatedWord = LanguageManager.cauliflower;
        hiddenObjectsInThisGame[9].GetComponent<HiddenObject>().translatedWord = LanguageManager.book;

        // StartGame is found by its string name after the controller's startGameTime delay.
        Invoke("StartGame", gameController.startGameTime);
    }

    void StartGame()
    {
        // Only stage 4 of level three starts here; for any other stage number this method leaves
        // the game untouched.
        if (4 == GeneralSettings.gameNumberInLevel[3])
        {
            Variables.startGame = true;
            for (int i = 0; i < hiddenObjectsInThisGame.Length; i++)
            {
                // Colliders are all disabled before the controller's EnableCollider calls below.
                hiddenObjectsInThisGame[i].collider2D.enabled = false;
            }
            // A duplicate hiddenObjectName among the objects would make Add throw.
            gameController.hiddenObjectsDictionary = new Dictionary<string, string>(hiddenObjectsInThisGame.Length);
            for (int i = 0; i < hiddenObjectsInThisGame.Length; i++)
            {
                gameController.hiddenObjectsDictionary.Add(hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().hiddenObjectName, hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().translatedWord);
            }
            gameController.hiddenObjectsDictionary = Randomness.ShuffleStringsDictionary(gameController.hiddenObjectsDictionary);
            keys = new List<string>(gameController.hiddenObjectsDictionary.Keys);
            // Item texts take the words behind the first four shuffled keys, so fewer than four
            // objects would fail here.
            gameController.items.item1text.text = gameController.hiddenObjectsDictionary[keys[0]];
            gameController.items.item2text.text = gameController.hiddenObjectsDictionary[keys[1]];
            gameController.items.item3text.text = gameController.hiddenObjectsDictionary[keys[2]];
            gameController.items.item4text.text = gameController.hiddenObjectsDictionary[keys[3]];
            // One EnableCollider call per item slot.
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
            FindHiddenObjects();
            // Win runs after FindHiddenObjects in the same frame, so the tenth find ends the game
            // at once.
            Win();
        }
    }

    void Win()
    {
        // A total of 10 equals the number of words assigned in Start.
        if (4 == GeneralSettings.gameNumberInLevel[3] && 10 == gameController.numberOfHiddenObjects)
        {
            // Clearing the shared flag halts both per-frame checks, so the code below runs a
            // single time.
            Variables.startGame = false;
            Invoke("CallFinishLevelHolder", 1.1f);
            // The next stage number is saved under levelThreeGameNumber, and every stage-4 check
            // here stops matching.
            GeneralSettings.gameNumberInLevel[3]++;
            GeneralSettings.coins += GeneralSettings.coinsAddedOnEndOfLevel;
            // This stage's pointsSum is added to level three's running total before it is saved.
            GeneralSettings.points[3] += gameController.pointsSum;
            PlayerPrefs.SetInt("levelThreeGameNumber", GeneralSettings.gameNumberInLevel[3]);
            PlayerPrefs.SetInt("coins", GeneralSettings.coins);
            PlayerPrefs.SetInt("pointsInLevelThree", GeneralSettings.points[3]);
            PlayerPrefs.Save();
        }
    }

    void CallFinishLevelHolder()
    {
        gameController.ResetCombo();
        gameController.menuManager.ShowMenu(gameController.menus.highScoreMenu);
        // Deactivating this object stops its Update. The high-score script is then told to finish
        // through SendMessage.
        gameObject.SetActive(false);
        gameController.scripts.highScoreScript.SendMessage("FinishHolderInHighScoreMenu");
    }

    void FindHiddenObjects()
    {
        if (4 == GeneralSettings.gameNumberInLevel[3])
        {
            // Raycast from the pointer position each frame, giving the name of what lies under it.
            string result = gameController.RaycastFunct2D(Input.mousePosition);
            if (Input.touchCount == 1)
            {
                // Only the end or cancellation of a lone touch counts as a tap.
                if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
                {
                    // Pans and pinches on the zoomed image are not treated as taps.
                    if (!Variables.isMovingZoomedImage && !Variables.isZooming)
                    {
                        if (result.Equals("Background"))
                        {
                            // A tap on the background counts as a wrong answer.
                            gameController.WrongAnswer();
                        }
                        else if (result.Equals(string.Empty) || result.Equals("Buttons")
                                || result.Equals("BuyCoins"))
                        {
                            // Empty results and the button areas are ignored, and ComboByTime is
                            // skipped for the frame.
                            return;
                        }
                        else
                        {
                            GameObject.Find(result + "/AnimationHolder").animation.Play();
                            SetBingo(result);
                            // The collider goes off so the object cannot be found twice.
                            GameObject.Find(result).collider2D.enabled = false;
                            gameController.numberOfHiddenObjects++;
                            gameController.AddScore(pointsPerObject);

                            key = GameObject.Find(result).GetComponent<HiddenObject>().hiddenObjectName;
                            value = GameObject.Find(result).GetComponent<HiddenObject>().translatedWord;
                            // The controller gets the found object's name and word, read again
                            // through GameObject.Find.
                            gameController.ChangeObjectInList(key, value);

                            gameController.FillCombo();
                            gameController.ResetWrongAnswers();
                            gameController.DisableHint();
                        }

                    }
                }
            }
            // The time-based combo check runs each frame this stage is active.
            gameController.ComboByTime();
        }
    }

    void SetBingo(string result)
    {
        stateInfo = gameController.bingos.bingoAnimator.GetCurrentAnimatorStateInfo(0);
        // The bingo state is restarted from time 0 if it is already the current state; otherwise
        // Play starts it.
        if (stateInfo.nameHash == gameController.bingos.bingoStateHash)
        {
            gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash, -1, 0f);
        }
        else gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash);
        gameController.bingos.bingo.transform.position = GameObject.Find(result).transform.position;
        // The label shows the lowest multiplier whose flag is set, checking 2x through 6x, and
        // "X1" when none is set.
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
