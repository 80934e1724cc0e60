/*
 * Runs another level-ten hidden-object round on GameControllerLevelTen, with six labelled objects
 * and a gate on the literal game number 2 instead of a named constant. Start sets the words and
 * schedules StartGame; Update then alternates tap handling in FindHiddenObjects and the end test
 * in Win while the shared Variables.startGame flag stays set. Win advances the saved game number
 * from 2 to 3, which closes every gate in this script.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelTenGameTwo : MonoBehaviour
{
    public GameControllerLevelTen gameController;
    public GameObject[] hiddenObjectsInThisGame;

    /// <summary>
    /// Only the first four keys are read, one per item text.
    /// </summary>
    private List<string> keys;
    private string key;
    private string value;
    private int pointsPerObject;
    private AnimatorStateInfo stateInfo;

    private void Start()
    {
        pointsPerObject = GeneralSettings.POINTS_PER_OBJECT;

        // Index 5 is the last slot written, so the array needs at least six entries; any extra
        // entries still go into the dictionary with whatever translatedWord they already hold.
        hiddenObjectsInThisGame[0].GetComponent<HiddenObject>().translatedWord = LanguageManager.violin;
        hiddenObjectsInThisGame[1].GetComponent<HiddenObject>().translatedWord = LanguageManager.photoCamera;
        hiddenObjectsInThisGame[2].GetComponent<HiddenObject>().translatedWord = LanguageManager.greyBear;
        hiddenObjectsInThisGame[3].GetComponent<HiddenObject>().translatedWord = LanguageManager.pinecone;
        hiddenObjectsInThisGame[4].GetComponent<HiddenObject>().translatedWord = LanguageManager.MovieProjector;
        hiddenObjectsInThisGame[5].GetComponent<HiddenObject>().translatedWord = LanguageManager.radio;

        // startGameTime is read once here; changing it later does not move the already scheduled
        // call.
        Invoke("StartGame", gameController.startGameTime);
    }

    private void StartGame()
    {
        if (GeneralSettings.world2GameNumberInLevel[GeneralSettings.LEVEL_TEN] == 2
            )
        {
            Variables.startGame = true;
            // All colliders are switched off here, before the EnableCollider calls at the end, so
            // any collider left enabled in the scene stays off until those calls run.
            for (int i = 0; i < hiddenObjectsInThisGame.Length; i++)
                hiddenObjectsInThisGame[i].collider2D.enabled = false;
            gameController.hiddenObjectsDictionary = new Dictionary<string, string>(hiddenObjectsInThisGame.Length);
            for (int i = 0; i < hiddenObjectsInThisGame.Length; i++)
                gameController.hiddenObjectsDictionary.Add(hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().hiddenObjectName,
                    hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().translatedWord);

            gameController.hiddenObjectsDictionary = Randomness.ShuffleStringsDictionary(gameController.hiddenObjectsDictionary);
            keys = new List<string>(gameController.hiddenObjectsDictionary.Keys);
            gameController.items.item1text.text = gameController.hiddenObjectsDictionary[keys[0]];
            gameController.items.item2text.text = gameController.hiddenObjectsDictionary[keys[1]];
            gameController.items.item3text.text = gameController.hiddenObjectsDictionary[keys[2]];
            gameController.items.item4text.text = gameController.hiddenObjectsDictionary[keys[3]];

            // EnableCollider takes no argument and is called NUMBER_OF_ITEMS times, independent of
            // the array length.
            for (int i = 0; i < GeneralSettings.NUMBER_OF_ITEMS; i++)
                gameController.EnableCollider();
        }
    }

    private void Update()
    {
        // Variables.startGame is static, so the other game scripts' Update methods see the same
        // flag; the game-number gates keep them from acting.
        if (Variables.startGame)
        {
            FindHiddenObjects();
            Win();
        }
    }

    private void Win()
    {
        // Both parts must hold: game number 2 and exactly six finds; after the increment below the
        // first part fails, so this body runs once.
        if (GeneralSettings.world2GameNumberInLevel[GeneralSettings.LEVEL_TEN] == 2
            && gameController.numberOfHiddenObjects == 6)
        {
            Variables.startGame = false;
            // CallFinishLevelHolder is invoked by name 1.1 s later, after the progress below has
            // already been saved.
            Invoke("CallFinishLevelHolder", 1.1f);
            GeneralSettings.world2GameNumberInLevel[GeneralSettings.LEVEL_TEN]++;
            GeneralSettings.coins += GeneralSettings.coinsAddedOnEndOfLevel;
            GeneralSettings.world2Points[GeneralSettings.LEVEL_TEN ] += gameController.pointsSum;
            PlayerPrefs.SetInt("levelTenGameNumber", GeneralSettings.world2GameNumberInLevel[GeneralSettings.LEVEL_TEN]);
            PlayerPrefs.SetInt("coins", GeneralSettings.coins);
            PlayerPrefs.SetInt("pointsInLevelTen", GeneralSettings.world2Points[GeneralSettings.LEVEL_TEN]);
            // Save writes the three PlayerPrefs values to disk right away rather than on quit.
            PlayerPrefs.Save();
        }
    }

    private void CallFinishLevelHolder()
    {
        // Deactivating this object stops its Update but not the rest of this method;
        // RequireReceiver makes Unity log an error if highScoreScript has no
        // FinishHolderInHighScoreMenu.
        gameController.ResetCombo();
        gameController.menuManager.ShowMenu(gameController.menus.highScoreMenu);
        this.gameObject.SetActive(false);
        gameController.scripts.highScoreScript.SendMessage("FinishHolderInHighScoreMenu", SendMessageOptions.RequireReceiver);
    }

    private void FindHiddenObjects()
    {
        if (GeneralSettings.world2GameNumberInLevel[GeneralSettings.LEVEL_TEN] ==
            2)
        {
            string result = gameController.RaycastFunct2D(Input.mousePosition);

            if (Input.touchCount == 1)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
                {
                    if (!Variables.isMovingZoomedImage && !Variables.isZooming)
                    {
                        // A background tap calls WrongAnswer and still reaches ComboByTime below;
                        // only the early-return cases skip it.
                        if (result.Equals(GeneralSettings.BACKGROUND))
                            gameController.WrongAnswer();
                        else if (result.Equals(string.Empty) || result.Equals(GeneralSettings.BUTTONS) ||
                            result.Equals(GeneralSettings.BUY_COINS))
                            return;
                        else
                        {
                            GameObject.Find(result + GeneralSettings.ANIM_HOLDER_POSTFIX).animation.Play();
                            SetBingo(result);
                            // Several GameObject.Find calls on result follow; each searches the
                            // scene by name, and all must resolve to the object just hit.
                            GameObject.Find(result).collider2D.enabled = false;
                            gameController.numberOfHiddenObjects++;
                            gameController.AddScore(pointsPerObject);
                            key = GameObject.Find(result).GetComponent<HiddenObject>().hiddenObjectName;
                            value = GameObject.Find(result).GetComponent<HiddenObject>().translatedWord;
                            // ChangeObjectInList gets the same name and word pair that StartGame
                            // placed in the dictionary.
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
        // The bingo is moved to the found object after its animation is started, and its text
        // shows the first true flag from combo2x to combo6x, or COMBO_ONE_POSTFIX when none is
        // set.
        stateInfo = gameController.bingos.bingoAnimator.GetCurrentAnimatorStateInfo(0);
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
