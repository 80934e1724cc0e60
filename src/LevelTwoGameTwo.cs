/*
 * Runs the second hidden-object stage of level two with six objects. Start sets the objects'
 * translated words and schedules StartGame. If level two's stage number equals 2, StartGame raises
 * Variables.startGame, fills the controller's shuffled dictionary and shows its first four words.
 * Update then checks taps and the six-find win every frame. The win adds coins and points,
 * advances and saves the stage number, and later switches to the high-score menu.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelTwoGameTwo : MonoBehaviour
{
    public GameControllerLevelTwo gameController;
    public GameObject[] hiddenObjectsInThisGame;
    /// <summary>
    /// Snapshot of shuffled keys used only to fill the four item texts.
    /// </summary>
    private List<string> keys;

    /// <summary>
    /// The last found object's name and word, sent to ChangeObjectInList.
    /// </summary>
    private string key;
    private string value;

    private int pointsPerObject;

    private AnimatorStateInfo stateInfo;

    void Start()
    {
        key = value = string.Empty;
        pointsPerObject = GeneralSettings.POINTS_PER_OBJECT;
        // Translated words go to fixed slots, so the inspector order must match, and at least six
        // objects are required.
        hiddenObjectsInThisGame[0].GetComponent<HiddenObject>().translatedWord = LanguageManager.anchor;
        hiddenObjectsInThisGame[1].GetComponent<HiddenObject>().translatedWord = LanguageManager.bell;
        hiddenObjectsInThisGame[2].GetComponent<HiddenObject>().translatedWord = LanguageManager.car;
        hiddenObjectsInThisGame[3].GetComponent<HiddenObject>().translatedWord = LanguageManager.drum;
        hiddenObjectsInThisGame[4].GetComponent<HiddenObject>().translatedWord = LanguageManager.fish;
        hiddenObjectsInThisGame[5].GetComponent<HiddenObject>().translatedWord = LanguageManager.babushkaDoll;

        // StartGame is called by name once the controller's startGameTime has passed.
        Invoke("StartGame", gameController.startGameTime);
    }

    void StartGame()
    {
        // The stage number is read from the GeneralSettings.LEVEL_TWO slot and must equal 2 for
        // this stage to start.
        if (2 == GeneralSettings.gameNumberInLevel[GeneralSettings.LEVEL_TWO])
        {
            Variables.startGame = true;
            for (int i = 0; i < hiddenObjectsInThisGame.Length; i++)
            {
                // Every object's collider starts disabled; the EnableCollider calls below follow.
                hiddenObjectsInThisGame[i].collider2D.enabled = false;
            }
            // Keys are hiddenObjectName values and must be unique, or Add throws.
            gameController.hiddenObjectsDictionary = new Dictionary<string, string>(hiddenObjectsInThisGame.Length);
            for (int i = 0; i < hiddenObjectsInThisGame.Length; i++)
            {
                gameController.hiddenObjectsDictionary.Add(hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().hiddenObjectName, hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().translatedWord);
            }
            gameController.hiddenObjectsDictionary = Randomness.ShuffleStringsDictionary(gameController.hiddenObjectsDictionary);
            keys = new List<string>(gameController.hiddenObjectsDictionary.Keys);
            // The first four shuffled entries fill the item texts, so the stage needs at least
            // four objects.
            gameController.items.item1text.text = gameController.hiddenObjectsDictionary[keys[0]];
            gameController.items.item2text.text = gameController.hiddenObjectsDictionary[keys[1]];
            gameController.items.item3text.text = gameController.hiddenObjectsDictionary[keys[2]];
            gameController.items.item4text.text = gameController.hiddenObjectsDictionary[keys[3]];
            // EnableCollider is called NUMBER_OF_ITEMS times, once per slot.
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
            // The win check follows the tap check, so the sixth find is seen in the same frame.
            Win();
        }
    }

    void Win()
    {
        // Six finds end the stage, matching the six words set in Start.
        if (2 == GeneralSettings.gameNumberInLevel[GeneralSettings.LEVEL_TWO] && 6 == gameController.numberOfHiddenObjects)
        {
            // With the flag down, Update calls neither method again, so rewards are not granted
            // twice.
            Variables.startGame = false;
            Invoke("CallFinishLevelHolder", 1.1f);
            // Moving past stage 2 disables this script's checks; the value is saved as
            // levelTwoGameNumber.
            GeneralSettings.gameNumberInLevel[GeneralSettings.LEVEL_TWO]++;
            GeneralSettings.coins += GeneralSettings.coinsAddedOnEndOfLevel;
            // points[LEVEL_TWO] holds the level-two total; this stage's pointsSum is added to it.
            GeneralSettings.points[GeneralSettings.LEVEL_TWO] += gameController.pointsSum;
            PlayerPrefs.SetInt("levelTwoGameNumber", GeneralSettings.gameNumberInLevel[GeneralSettings.LEVEL_TWO]);
            PlayerPrefs.SetInt("coins", GeneralSettings.coins);
            PlayerPrefs.SetInt("pointsInLevelTwo", GeneralSettings.points[GeneralSettings.LEVEL_TWO]);
            PlayerPrefs.Save();
        }
    }

    void CallFinishLevelHolder()
    {
        gameController.ResetCombo();
        gameController.menuManager.ShowMenu(gameController.menus.highScoreMenu);
        // After this object is deactivated, the high-score script is messaged to run
        // FinishHolderInHighScoreMenu.
        gameObject.SetActive(false);
        gameController.scripts.highScoreScript.SendMessage("FinishHolderInHighScoreMenu");
    }

    void FindHiddenObjects()
    {
        if (2 == GeneralSettings.gameNumberInLevel[GeneralSettings.LEVEL_TWO])
        {
            // The raycast result is a hit name; "Background", empty and the button names are
            // handled specially below.
            string result = gameController.RaycastFunct2D(Input.mousePosition);
            if (Input.touchCount == 1)
            {
                // Only a single touch's ending or cancelled frame is treated as a tap.
                if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
                {
                    // Taps that end a zoom or a drag of the zoomed image are ignored.
                    if (!Variables.isMovingZoomedImage && !Variables.isZooming)
                    {
                        if (result.Equals("Background"))
                        {
                            gameController.WrongAnswer();
                        }
                        else if (result.Equals(string.Empty) || result.Equals("Buttons")
                                || result.Equals("BuyCoins"))
                        {
                            // Returning skips the rest of the method, including this frame's
                            // ComboByTime.
                            return;
                        }
                        else
                        {
                            // The hit object needs an AnimationHolder child for its animation to
                            // play.
                            GameObject.Find(result + "/AnimationHolder").animation.Play();
                            SetBingo(result);
                            // Disabling the collider stops a second hit on the same object from
                            // counting again.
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
            // The combo timer is checked every frame while this stage is current.
            gameController.ComboByTime();
        }
    }

    void SetBingo(string result)
    {
        stateInfo = gameController.bingos.bingoAnimator.GetCurrentAnimatorStateInfo(0);
        // Restart the bingo state from time 0 if it is already playing, so repeated finds replay
        // it.
        if (stateInfo.nameHash == gameController.bingos.bingoStateHash)
        {
            gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash, -1, 0f);
        }
        else gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash);
        gameController.bingos.bingo.transform.position = GameObject.Find(result).transform.position;
        // The first set flag from 2x to 6x picks the label; if none is set, "X1" is shown.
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
