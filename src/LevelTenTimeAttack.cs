/*
 * Runs a timed hidden-object round on GameControllerLevelTen with 32 labelled objects: Start sets
 * their words and schedules StartTimeAttackMode, which builds the shuffled dictionary and shows
 * four words. Update then handles taps and checks the timer each frame while Variables.startGame
 * is set. The find path, bingo display and finish sequence match the level games, but the end test
 * and the saved values differ.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Timed mode for level ten: the round ends when the timer reaches zero, not when objects run out,
/// and it uses index 9, level ten's time-attack slot, instead of LEVEL_TEN.
/// </summary>
public class LevelTenTimeAttack : MonoBehaviour
{
    /// <summary>
    /// Named gameControllerTA, but typed as the same GameControllerLevelTen used by the level
    /// games.
    /// </summary>
    public GameControllerLevelTen gameControllerTA;
    public GameObject[] hiddenObjectsInThisGame;

    private List<string> keys;
    private string key;
    private string value;
    private int pointsPerObject;
    private AnimatorStateInfo stateInfo;

    private void Start()
    {
        pointsPerObject = GeneralSettings.POINTS_PER_OBJECT;

        // Slots 0 to 31 are written, so the array needs at least 32 entries in the inspector order
        // these words expect.
        hiddenObjectsInThisGame[0].GetComponent<HiddenObject>().translatedWord = LanguageManager.apple;
        hiddenObjectsInThisGame[1].GetComponent<HiddenObject>().translatedWord = LanguageManager.eagle;
        hiddenObjectsInThisGame[2].GetComponent<HiddenObject>().translatedWord = LanguageManager.photoCamera;
        hiddenObjectsInThisGame[3].GetComponent<HiddenObject>().translatedWord = LanguageManager.watermelon;
        hiddenObjectsInThisGame[4].GetComponent<HiddenObject>().translatedWord = LanguageManager.car;
        hiddenObjectsInThisGame[5].GetComponent<HiddenObject>().translatedWord = LanguageManager.ship;
        hiddenObjectsInThisGame[6].GetComponent<HiddenObject>().translatedWord = LanguageManager.butterfly;
        hiddenObjectsInThisGame[7].GetComponent<HiddenObject>().translatedWord = LanguageManager.frog;
        hiddenObjectsInThisGame[8].GetComponent<HiddenObject>().translatedWord = LanguageManager.clock;
        hiddenObjectsInThisGame[9].GetComponent<HiddenObject>().translatedWord = LanguageManager.radio;
        hiddenObjectsInThisGame[10].GetComponent<HiddenObject>().translatedWord = LanguageManager.coconut;
        hiddenObjectsInThisGame[11].GetComponent<HiddenObject>().translatedWord = LanguageManager.hat;
        hiddenObjectsInThisGame[12].GetComponent<HiddenObject>().translatedWord = LanguageManager.violin;
        hiddenObjectsInThisGame[13].GetComponent<HiddenObject>().translatedWord = LanguageManager.spade;
        hiddenObjectsInThisGame[14].GetComponent<HiddenObject>().translatedWord = LanguageManager.carrots;
        hiddenObjectsInThisGame[15].GetComponent<HiddenObject>().translatedWord = LanguageManager.moon;
        hiddenObjectsInThisGame[16].GetComponent<HiddenObject>().translatedWord = LanguageManager.pinecone;
        hiddenObjectsInThisGame[17].GetComponent<HiddenObject>().translatedWord = LanguageManager.chair;
        hiddenObjectsInThisGame[18].GetComponent<HiddenObject>().translatedWord = LanguageManager.MovieProjector;
        hiddenObjectsInThisGame[19].GetComponent<HiddenObject>().translatedWord = LanguageManager.bat;
        hiddenObjectsInThisGame[20].GetComponent<HiddenObject>().translatedWord = LanguageManager.arrow;
        hiddenObjectsInThisGame[21].GetComponent<HiddenObject>().translatedWord = LanguageManager.broccoli;
        hiddenObjectsInThisGame[22].GetComponent<HiddenObject>().translatedWord = LanguageManager.oranges;
        hiddenObjectsInThisGame[23].GetComponent<HiddenObject>().translatedWord = LanguageManager.motorbike;
        hiddenObjectsInThisGame[24].GetComponent<HiddenObject>().translatedWord = LanguageManager.Fawn;
        hiddenObjectsInThisGame[25].GetComponent<HiddenObject>().translatedWord = LanguageManager.umbrella;
        hiddenObjectsInThisGame[26].GetComponent<HiddenObject>().translatedWord = LanguageManager.chillyPepper;
        hiddenObjectsInThisGame[27].GetComponent<HiddenObject>().translatedWord = LanguageManager.lion;
        hiddenObjectsInThisGame[28].GetComponent<HiddenObject>().translatedWord = LanguageManager.shell;
        hiddenObjectsInThisGame[29].GetComponent<HiddenObject>().translatedWord = LanguageManager.lizard;
        hiddenObjectsInThisGame[30].GetComponent<HiddenObject>().translatedWord = LanguageManager.beetle;
        hiddenObjectsInThisGame[31].GetComponent<HiddenObject>().translatedWord = LanguageManager.TapeMeasure;

        // Invoke looks the method up by name, so StartTimeAttackMode must keep this exact name.
        Invoke("StartTimeAttackMode", gameControllerTA.startGameTime);
    }

    private void StartTimeAttackMode()
    {
        // The gate needs index 9 to hold 1; since nothing in this script changes that value, the
        // gate reads the same on every run of this mode.
        if (GeneralSettings.world2GameNumberInLevel[9] == 1
            )
        {
            Variables.startGame = true;
            for (int i = 0; i < hiddenObjectsInThisGame.Length; i++)
                hiddenObjectsInThisGame[i].collider2D.enabled = false;
            // All 32 pairs enter the dictionary, but only four are shown at start.
            gameControllerTA.hiddenObjectsDictionary = new Dictionary<string, string>(hiddenObjectsInThisGame.Length);
            for (int i = 0; i < hiddenObjectsInThisGame.Length; i++)
                gameControllerTA.hiddenObjectsDictionary.Add(hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().hiddenObjectName,
                    hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().translatedWord);

            gameControllerTA.hiddenObjectsDictionary = Randomness.ShuffleStringsDictionary(gameControllerTA.hiddenObjectsDictionary);
            keys = new List<string>(gameControllerTA.hiddenObjectsDictionary.Keys);
            gameControllerTA.items.item1text.text = gameControllerTA.hiddenObjectsDictionary[keys[0]];
            gameControllerTA.items.item2text.text = gameControllerTA.hiddenObjectsDictionary[keys[1]];
            gameControllerTA.items.item3text.text = gameControllerTA.hiddenObjectsDictionary[keys[2]];
            gameControllerTA.items.item4text.text = gameControllerTA.hiddenObjectsDictionary[keys[3]];

            // EnableCollider is called NUMBER_OF_ITEMS times regardless of the 32 objects in the
            // array.
            for (int i = 0; i < GeneralSettings.NUMBER_OF_ITEMS; i++)
                gameControllerTA.EnableCollider();
        }
    }

    private void Update()
    {
        if (Variables.startGame)
        {
            FindHiddenObjects();
            WinTimeAttack();
        }
    }

    private void WinTimeAttack()
    {
        // The round ends only when TimeInt equals 0; numberOfHiddenObjects is not checked, so
        // finding every object does not end it early.
        if (GeneralSettings.world2GameNumberInLevel[9] == 1
            && gameControllerTA.TimeInt == 0)
        {
            print("time int < 0");
            // startGame is cleared right away so later frames stop both tap handling and this
            // check during the 1.1 s delay.
            Variables.startGame = false;
            Invoke("CallFinishLevelHolder", 1.1f);
            // Index 9 keeps its value and no game number is saved, unlike the level games, so the
            // gates in this script still pass afterwards.
            GeneralSettings.world2GameNumberInLevel[9] = GeneralSettings.world2GameNumberInLevel[9];
            GeneralSettings.coins += GeneralSettings.coinsAddedOnEndOfLevel;
            // Points for this mode go to world2Points[9] and are saved under pointsInLevelTenTA,
            // apart from the level-ten points; coins are added as in the level games.
            GeneralSettings.world2Points[9] += gameControllerTA.pointsSum;
            PlayerPrefs.SetInt("coins", GeneralSettings.coins);
            PlayerPrefs.SetInt("pointsInLevelTenTA", GeneralSettings.world2Points[9]);
            PlayerPrefs.Save();
        }
    }

    private void CallFinishLevelHolder()
    {
        // Runs 1.1 s after WinTimeAttack; the combo is reset before the high-score menu is shown,
        // and deactivating this object does not stop the SendMessage that follows.
        gameControllerTA.ResetCombo();
        gameControllerTA.menuManager.ShowMenu(gameControllerTA.menus.highScoreMenu);
        this.gameObject.SetActive(false);
        gameControllerTA.scripts.highScoreScript.SendMessage("FinishHolderInHighScoreMenu", SendMessageOptions.RequireReceiver);
    }

    private void FindHiddenObjects()
    {
        if (GeneralSettings.world2GameNumberInLevel[9] ==
            1)
        {
            // result is computed from Input.mousePosition each frame even when there is no touch;
            // it is only acted on when a single touch ends or is cancelled.
            string result = gameControllerTA.RaycastFunct2D(Input.mousePosition);

            if (Input.touchCount == 1)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
                {
                    // Taps that end while zooming or moving the zoomed image are ignored, so
                    // panning never calls WrongAnswer or scores.
                    if (!Variables.isMovingZoomedImage && !Variables.isZooming)
                    {
                        // Background hits go to WrongAnswer; empty, BUTTONS and BUY_COINS hits
                        // return without scoring and skip ComboByTime this frame.
                        if (result.Equals(GeneralSettings.BACKGROUND))
                            gameControllerTA.WrongAnswer();
                        else if (result.Equals(string.Empty) || result.Equals(GeneralSettings.BUTTONS) ||
                            result.Equals(GeneralSettings.BUY_COINS))
                            return;
                        else
                        {
                            // A hit is taken as a hidden object's name; GameObject.Find needs both
                            // result and result plus ANIM_HOLDER_POSTFIX to exist, or a null
                            // reference is thrown.
                            GameObject.Find(result + GeneralSettings.ANIM_HOLDER_POSTFIX).animation.Play();
                            SetBingo(result);
                            GameObject.Find(result).collider2D.enabled = false;
                            gameControllerTA.numberOfHiddenObjects++;
                            gameControllerTA.AddScore(pointsPerObject);
                            key = GameObject.Find(result).GetComponent<HiddenObject>().hiddenObjectName;
                            value = GameObject.Find(result).GetComponent<HiddenObject>().translatedWord;
                            gameControllerTA.ChangeObjectInList(key, value);
                            // FillCombo, ResetWrongAnswers and DisableHint run only after a
                            // correct hit, once the score and list are updated.
                            gameControllerTA.FillCombo();
                            gameControllerTA.ResetWrongAnswers();
                            gameControllerTA.DisableHint();
                        }
                    }
                }
            }
            gameControllerTA.ComboByTime();
        }
    }

    private void SetBingo(string result)
    {
        // Layer 0 is checked for the bingo state; if it is already playing, Play restarts it from
        // normalizedTime 0, since a plain Play would leave it running where it is.
        stateInfo = gameControllerTA.bingos.bingoAnimator.GetCurrentAnimatorStateInfo(0);
        if (stateInfo.nameHash == gameControllerTA.bingos.bingoStateHash)
            gameControllerTA.bingos.bingoAnimator.Play(gameControllerTA.bingos.bingoStateHash, -1, 0f);
        else gameControllerTA.bingos.bingoAnimator.Play(gameControllerTA.bingos.bingoStateHash);
        gameControllerTA.bingos.bingo.transform.position = GameObject.Find(result).transform.position;
        // The first true flag from combo2x up sets the text: with combo4x and combo6x both set,
        // COMBO_FOUR_POSTFIX shows; with none set, COMBO_ONE_POSTFIX.
        if (gameControllerTA.combos.combo2x)
            gameControllerTA.bingos.bingoMultiplierText.text = GeneralSettings.COMBO_TWO_POSTFIX;
        else if (gameControllerTA.combos.combo3x)
            gameControllerTA.bingos.bingoMultiplierText.text = GeneralSettings.COMBO_THREE_POSTFIX;
        else if (gameControllerTA.combos.combo4x)
            gameControllerTA.bingos.bingoMultiplierText.text = GeneralSettings.COMBO_FOUR_POSTFIX;
        else if (gameControllerTA.combos.combo5x)
            gameControllerTA.bingos.bingoMultiplierText.text = GeneralSettings.COMBO_FIVE_POSTFIX;
        else if (gameControllerTA.combos.combo6x)
            gameControllerTA.bingos.bingoMultiplierText.text = GeneralSettings.COMBO_SIX_POSTFIX;
        else
            gameControllerTA.bingos.bingoMultiplierText.text = GeneralSettings.COMBO_ONE_POSTFIX;
    }
}
