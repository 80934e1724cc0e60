/*
 * Drives a level-two hidden-object round through GameControllerLevelTwo in the same sequence as
 * the level-ten games: Start labels the objects and schedules StartGame, Update runs
 * FindHiddenObjects and then Win while Variables.startGame is set, and Win saves progress before
 * CallFinishLevelHolder shows the high-score menu. It reads and writes
 * GeneralSettings.gameNumberInLevel and points rather than the world2 arrays, and compares against
 * the named constants CURRENT_GAME_LEVEL_TWO_FIVE and
 * MAX_NUMBER_OF_OBJECTS_IN_GAME_LEVEL_TWO_FIVE.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Game five of level two: twelve objects, gated by gameNumberInLevel for LEVEL_TWO.
/// </summary>
public class LevelTwoGameFive : MonoBehaviour
{
    public GameControllerLevelTwo gameController;

    public GameObject[] hiddenObjectsInThisGame;

    /// <summary>
    /// Holds the shuffled key order; only entries 0 to 3 are read, one per item text.
    /// </summary>
    private List<string> keys;
    private string key;
    private string value;
    private int pointsPerObject;
    private AnimatorStateInfo stateInfo;

    private void Start()
    {
        // Both fields start empty and are overwritten with the found object's name and word on
        // each hit.
        key = value = string.Empty;
        pointsPerObject = GeneralSettings.POINTS_PER_OBJECT;

        // Index 11 is the highest slot written, so the array needs at least twelve entries; these
        // words must be set before StartGame copies them.
        hiddenObjectsInThisGame[0].GetComponent<HiddenObject>().translatedWord = LanguageManager.angel;
        hiddenObjectsInThisGame[1].GetComponent<HiddenObject>().translatedWord = LanguageManager.snake;
        hiddenObjectsInThisGame[2].GetComponent<HiddenObject>().translatedWord = LanguageManager.dove;
        hiddenObjectsInThisGame[3].GetComponent<HiddenObject>().translatedWord = LanguageManager.pharaoh;
        hiddenObjectsInThisGame[4].GetComponent<HiddenObject>().translatedWord = LanguageManager.apple;
        hiddenObjectsInThisGame[5].GetComponent<HiddenObject>().translatedWord = LanguageManager.handFan;
        hiddenObjectsInThisGame[6].GetComponent<HiddenObject>().translatedWord = LanguageManager.lemons;
        hiddenObjectsInThisGame[7].GetComponent<HiddenObject>().translatedWord = LanguageManager.turtle;
        hiddenObjectsInThisGame[8].GetComponent<HiddenObject>().translatedWord = LanguageManager.greekStatue;
        hiddenObjectsInThisGame[9].GetComponent<HiddenObject>().translatedWord = LanguageManager.starfish;
        hiddenObjectsInThisGame[10].GetComponent<HiddenObject>().translatedWord = LanguageManager.grapes;
        hiddenObjectsInThisGame[11].GetComponent<HiddenObject>().translatedWord = LanguageManager.ball;
        
        // StartGame is invoked by name after startGameTime seconds, so its name must not change.
        Invoke("StartGame", gameController.startGameTime);
    }

    private void StartGame()
    {
        if (GeneralSettings.gameNumberInLevel[GeneralSettings.LEVEL_TWO] == GeneralSettings.CURRENT_GAME_LEVEL_TWO_FIVE)
        {
            // The flag is set before the dictionary is built, so if Add throws on a repeated
            // hiddenObjectName the round is already flagged as started with no item texts filled.
            Variables.startGame = true;
            for (int i = 0; i < hiddenObjectsInThisGame.Length; i++)
                hiddenObjectsInThisGame[i].collider2D.enabled = false;
            gameController.hiddenObjectsDictionary = new Dictionary<string, string>(hiddenObjectsInThisGame.Length);
            for (int i = 0; i < hiddenObjectsInThisGame.Length; i++)
                gameController.hiddenObjectsDictionary.Add(hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().hiddenObjectName,
                    hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().translatedWord);

            // The key order of the returned dictionary decides which four words appear; a
            // dictionary with fewer than four entries makes keys[3] throw.
            gameController.hiddenObjectsDictionary = Randomness.ShuffleStringsDictionary(gameController.hiddenObjectsDictionary);
            keys = new List<string>(gameController.hiddenObjectsDictionary.Keys);
            gameController.items.item1text.text = gameController.hiddenObjectsDictionary[keys[0]];
            gameController.items.item2text.text = gameController.hiddenObjectsDictionary[keys[1]];
            gameController.items.item3text.text = gameController.hiddenObjectsDictionary[keys[2]];
            gameController.items.item4text.text = gameController.hiddenObjectsDictionary[keys[3]];

            // Enables one collider per list slot.
            for (int i = 0; i < GeneralSettings.NUMBER_OF_ITEMS; i++)
                gameController.EnableCollider();
        }
    }

    private void Update()
    {
        if (Variables.startGame)
        {
            FindHiddenObjects();
            // Win follows FindHiddenObjects, so a find that completes the count ends the round in
            // the same frame.
            Win();
        }
    }

    private void Win()
    {
        // Each find adds one, so the round ends in the frame the count first equals
        // MAX_NUMBER_OF_OBJECTS_IN_GAME_LEVEL_TWO_FIVE.
        if (GeneralSettings.gameNumberInLevel[GeneralSettings.LEVEL_TWO] == GeneralSettings.CURRENT_GAME_LEVEL_TWO_FIVE  
            && gameController.numberOfHiddenObjects == GeneralSettings.MAX_NUMBER_OF_OBJECTS_IN_GAME_LEVEL_TWO_FIVE)
        {
            Variables.startGame = false;
            Invoke("CallFinishLevelHolder", 1.1f);
            // The increment closes this script's gates; for example, if
            // CURRENT_GAME_LEVEL_TWO_FIVE is the current value, the saved levelTwoGameNumber
            // becomes that value plus one.
            GeneralSettings.gameNumberInLevel[GeneralSettings.LEVEL_TWO]++;
            GeneralSettings.coins += GeneralSettings.coinsAddedOnEndOfLevel;
            GeneralSettings.points[GeneralSettings.LEVEL_TWO] += gameController.pointsSum;
            PlayerPrefs.SetInt("levelTwoGameNumber", GeneralSettings.gameNumberInLevel[GeneralSettings.LEVEL_TWO]);
            PlayerPrefs.SetInt("coins", GeneralSettings.coins);
            PlayerPrefs.SetInt("pointsInLevelTwo", GeneralSettings.points[GeneralSettings.LEVEL_TWO]);
            PlayerPrefs.Save();
        }
    }

    private void CallFinishLevelHolder()
    {
        gameController.ResetCombo();
        gameController.menuManager.ShowMenu(gameController.menus.highScoreMenu);
        // Deactivating this object stops its Update, but this method still goes on to SendMessage;
        // RequireReceiver logs an error if the high-score script lacks
        // FinishHolderInHighScoreMenu.
        this.gameObject.SetActive(false);
        gameController.scripts.highScoreScript.SendMessage("FinishHolderInHighScoreMenu", SendMessageOptions.RequireReceiver);
    }

    private void FindHiddenObjects()
    {
        if (GeneralSettings.gameNumberInLevel[GeneralSettings.LEVEL_TWO] == GeneralSettings.CURRENT_GAME_LEVEL_TWO_FIVE)
        {
            string result = gameController.RaycastFunct2D(Input.mousePosition);

            if (Input.touchCount == 1)
            {
                // Only the frame in which a single touch ends or is cancelled counts as a tap; a
                // two-finger gesture never reaches the checks below.
                if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
                {
                    if (!Variables.isMovingZoomedImage && !Variables.isZooming)
                    {
                        // Background hits call WrongAnswer; empty, BUTTONS and BUY_COINS hits
                        // return early, skipping ComboByTime for that frame.
                        if (result.Equals(GeneralSettings.BACKGROUND))
                            gameController.WrongAnswer();
                        else if (result.Equals(string.Empty) || result.Equals(GeneralSettings.BUTTONS) ||
                            result.Equals(GeneralSettings.BUY_COINS))
                            return;
                        else
                        {
                            // The hit name must match a scene object and an animation holder named
                            // with ANIM_HOLDER_POSTFIX, or GameObject.Find returns null and this
                            // throws.
                            GameObject.Find(result + GeneralSettings.ANIM_HOLDER_POSTFIX).animation.Play();
                            // SetBingo runs before FillCombo, so the multiplier it shows reflects
                            // the combo before this find.
                            SetBingo(result);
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
            gameController.ComboByTime();
        }
    }

    private void SetBingo(string result)
    {
        stateInfo = gameController.bingos.bingoAnimator.GetCurrentAnimatorStateInfo(0);
        // If the bingo state is already current on layer 0, it is replayed from normalizedTime 0;
        // otherwise a plain Play starts it.
        if (stateInfo.nameHash == gameController.bingos.bingoStateHash)
            gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash, -1, 0f);
        else gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash);
        gameController.bingos.bingo.transform.position = GameObject.Find(result).transform.position;
        if (gameController.combos.combo2x)
            gameController.bingos.bingoMultiplierText.text = GeneralSettings.COMBO_TWO_POSTFIX;
        else if (gameController.combos.combo3x)
            gameController.bingos.bingoMultiplierText.text = GeneralSettings.COMBO_THREE_POSTFIX;
        else if (gameController.combos.combo4x)
            gameController.bingos.bingoMultiplierText.text = GeneralSettings.COMBO_FOUR_POSTFIX;
        else if (gameController.combos.combo5x)
            gameController.bingos.bingoMultiplierText.text = GeneralSettings.COMBO_FIVE_POSTFIX;
        else if (gameController.combos.combo6x)
            gameController.bingos.bingoMultiplierText.text = GeneralSettings.COMBO_SIX_POSTFIX;
        else
            gameController.bingos.bingoMultiplierText.text = GeneralSettings.COMBO_ONE_POSTFIX;
    }
}
