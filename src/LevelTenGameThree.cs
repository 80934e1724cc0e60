/*
 * Runs one hidden-object round of level ten through the shared GameControllerLevelTen: Start
 * labels eight objects with localized words and schedules StartGame, which fills the controller's
 * dictionary, shows four words and calls EnableCollider. While the static Variables.startGame flag
 * is set, Update polls taps and then checks Win. StartGame, Win and FindHiddenObjects each first
 * require the level-ten game number to equal CURRENT_GAME_TEN_GAME_THREE, so other game scripts
 * can share the scene and the flag while only the current game acts.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelTenGameThree : MonoBehaviour
{
    public GameControllerLevelTen gameController;
    public GameObject[] hiddenObjectsInThisGame;

    private List<string> keys;
    private string key;
    private string value;
    private int pointsPerObject;
    private AnimatorStateInfo stateInfo;

    private void Start()
    {
        pointsPerObject = GeneralSettings.POINTS_PER_OBJECT;

        // Words go by array slot, so the inspector order decides each object's word; the array
        // needs at least eight entries, and this must run before StartGame, which copies
        // translatedWord.
        hiddenObjectsInThisGame[0].GetComponent<HiddenObject>().translatedWord = LanguageManager.eagle;
        hiddenObjectsInThisGame[1].GetComponent<HiddenObject>().translatedWord = LanguageManager.car;
        hiddenObjectsInThisGame[2].GetComponent<HiddenObject>().translatedWord = LanguageManager.greyBear;
        hiddenObjectsInThisGame[3].GetComponent<HiddenObject>().translatedWord = LanguageManager.Bracelet;
        hiddenObjectsInThisGame[4].GetComponent<HiddenObject>().translatedWord = LanguageManager.fish;
        hiddenObjectsInThisGame[5].GetComponent<HiddenObject>().translatedWord = LanguageManager.violin;
        hiddenObjectsInThisGame[6].GetComponent<HiddenObject>().translatedWord = LanguageManager.frog;
        hiddenObjectsInThisGame[7].GetComponent<HiddenObject>().translatedWord = LanguageManager.saxophone;
        
        // Invoke finds StartGame by name, so renaming the method breaks the call without a compile
        // error.
        Invoke("StartGame", gameController.startGameTime);
    }

    private void StartGame()
    {
        if (GeneralSettings.world2GameNumberInLevel[GeneralSettings.LEVEL_TEN] ==
            GeneralSettings.CURRENT_GAME_TEN_GAME_THREE)
        {
            Variables.startGame = true;
            for (int i = 0; i < hiddenObjectsInThisGame.Length; i++)
                hiddenObjectsInThisGame[i].collider2D.enabled = false;
            gameController.hiddenObjectsDictionary = new Dictionary<string, string>(hiddenObjectsInThisGame.Length);
            // Add throws on a repeated hiddenObjectName, so names must be unique; keys[3] below
            // also needs at least four entries.
            for (int i = 0; i < hiddenObjectsInThisGame.Length; i++)
                gameController.hiddenObjectsDictionary.Add(hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().hiddenObjectName,
                    hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().translatedWord);
            
            // The returned dictionary replaces the one just built, and its key order decides which
            // four words the item texts show.
            gameController.hiddenObjectsDictionary = Randomness.ShuffleStringsDictionary(gameController.hiddenObjectsDictionary);
            keys = new List<string>(gameController.hiddenObjectsDictionary.Keys);
            gameController.items.item1text.text = gameController.hiddenObjectsDictionary[keys[0]];
            gameController.items.item2text.text = gameController.hiddenObjectsDictionary[keys[1]];
            gameController.items.item3text.text = gameController.hiddenObjectsDictionary[keys[2]];
            gameController.items.item4text.text = gameController.hiddenObjectsDictionary[keys[3]];

            for (int i = 0; i < GeneralSettings.NUMBER_OF_ITEMS; i++)
                gameController.EnableCollider();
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

    private void Win()
    {
        // Each find adds one, so the count must reach exactly 8, one per object labelled in Start.
        if (GeneralSettings.world2GameNumberInLevel[GeneralSettings.LEVEL_TEN] == GeneralSettings.CURRENT_GAME_TEN_GAME_THREE
            && gameController.numberOfHiddenObjects == 8)
        {
            // Clearing the flag first stops tap handling during the 1.1 s wait before
            // CallFinishLevelHolder.
            Variables.startGame = false;
            Invoke("CallFinishLevelHolder", 1.1f);
            // Raising the game number closes this script's gates for good; the new value, for
            // example CURRENT_GAME_TEN_GAME_THREE plus one, is persisted under levelTenGameNumber.
            GeneralSettings.world2GameNumberInLevel[GeneralSettings.LEVEL_TEN]++;
            GeneralSettings.coins += GeneralSettings.coinsAddedOnEndOfLevel;
            GeneralSettings.world2Points[GeneralSettings.LEVEL_TEN ] += gameController.pointsSum;
            PlayerPrefs.SetInt("levelTenGameNumber", GeneralSettings.world2GameNumberInLevel[GeneralSettings.LEVEL_TEN]);
            PlayerPrefs.SetInt("coins", GeneralSettings.coins);
            PlayerPrefs.SetInt("pointsInLevelTen", GeneralSettings.world2Points[GeneralSettings.LEVEL_TEN]);
            PlayerPrefs.Save();
        }
    }

    private void CallFinishLevelHolder()
    {
        gameController.ResetCombo();
        gameController.menuManager.ShowMenu(gameController.menus.highScoreMenu);
        this.gameObject.SetActive(false);
        gameController.scripts.highScoreScript.SendMessage("FinishHolderInHighScoreMenu", SendMessageOptions.RequireReceiver);
    }

    private void FindHiddenObjects()
    {
        if (GeneralSettings.world2GameNumberInLevel[GeneralSettings.LEVEL_TEN] ==
            GeneralSettings.CURRENT_GAME_TEN_GAME_THREE)
        {
            // The raycast runs every frame, but its result is used only in a frame where exactly
            // one touch has ended or been cancelled, and not while zooming or dragging the zoomed
            // image.
            string result = gameController.RaycastFunct2D(Input.mousePosition);

            if (Input.touchCount == 1)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
                {
                    if (!Variables.isMovingZoomedImage && !Variables.isZooming)
                    {
                        // An empty result, BUTTONS or BUY_COINS returns early, which also skips
                        // ComboByTime for that frame.
                        if (result.Equals(GeneralSettings.BACKGROUND))
                            gameController.WrongAnswer();
                        else if (result.Equals(string.Empty) || result.Equals(GeneralSettings.BUTTONS) ||
                            result.Equals(GeneralSettings.BUY_COINS))
                            return;
                        else
                        {
                            // Any other result is treated as a hidden object's name;
                            // GameObject.Find returns null if no object named result plus
                            // ANIM_HOLDER_POSTFIX exists, and this line then throws.
                            GameObject.Find(result + GeneralSettings.ANIM_HOLDER_POSTFIX).animation.Play();
                            // SetBingo reads the combo flags before FillCombo runs, so the
                            // multiplier shown is the one in effect before this find.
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
        // Play on the state already playing does not restart it, so that case passes
        // normalizedTime 0 to rewind the bingo for back-to-back finds.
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
