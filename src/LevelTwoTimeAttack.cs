/*
 * Runs level two's time-attack round with 32 objects. Start sets each object's translated word
 * and, after the controller's start delay, calls StartTimeAttackMode, which acts only when slot 2
 * of gameNumberInLevel equals 1. That method raises Variables.startGame, builds and shuffles the
 * controller's name-to-word dictionary and shows four words. Each frame, Update checks taps the
 * same way as the regular stages, but the round ends when the controller's TimeInt reaches 0, not
 * after a set number of finds. The end adds coins and points, saves them, and opens the high-score
 * menu 1.1 s later.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelTwoTimeAttack : MonoBehaviour
{
    public GameControllerLevelTwo gameControllerTA;
    public GameObject[] hiddenObjectsInThisGame;
    /// <summary>
    /// Keys of the shuffled dictionary; indexes 0 to 3 fill the item texts.
    /// </summary>
    private List<string> keys;

    private string key;
    private string value;

    /// <summary>
    /// Score added per find through AddScore.
    /// </summary>
    private int pointsPerObject;

    private AnimatorStateInfo stateInfo;

    void Start()
    {
        key = value = string.Empty;
        pointsPerObject = GeneralSettings.POINTS_PER_OBJECT;

        // Thirty-two words are set by slot, so the array needs at least 32 objects in matching
        // inspector order.
        hiddenObjectsInThisGame[0].GetComponent<HiddenObject>().translatedWord = LanguageManager.snake;
        hiddenObjectsInThisGame[1].GetComponent<HiddenObject>().translatedWord = LanguageManager.anchor;
        hiddenObjectsInThisGame[2].GetComponent<HiddenObject>().translatedWord = LanguageManager.bell;
        hiddenObjectsInThisGame[3].GetComponent<HiddenObject>().translatedWord = LanguageManager.dove;
        hiddenObjectsInThisGame[4].GetComponent<HiddenObject>().translatedWord = LanguageManager.pharaoh;
        hiddenObjectsInThisGame[5].GetComponent<HiddenObject>().translatedWord = LanguageManager.parrot;
        hiddenObjectsInThisGame[6].GetComponent<HiddenObject>().translatedWord = LanguageManager.apple;
        hiddenObjectsInThisGame[7].GetComponent<HiddenObject>().translatedWord = LanguageManager.mace;
        hiddenObjectsInThisGame[8].GetComponent<HiddenObject>().translatedWord = LanguageManager.car;
        hiddenObjectsInThisGame[9].GetComponent<HiddenObject>().translatedWord = LanguageManager.glass;
        hiddenObjectsInThisGame[10].GetComponent<HiddenObject>().translatedWord = LanguageManager.handFan;
        hiddenObjectsInThisGame[11].GetComponent<HiddenObject>().translatedWord = LanguageManager.wrench;
        hiddenObjectsInThisGame[12].GetComponent<HiddenObject>().translatedWord = LanguageManager.redRose;
        hiddenObjectsInThisGame[13].GetComponent<HiddenObject>().translatedWord = LanguageManager.guitar;
        hiddenObjectsInThisGame[14].GetComponent<HiddenObject>().translatedWord = LanguageManager.fish;
        hiddenObjectsInThisGame[15].GetComponent<HiddenObject>().translatedWord = LanguageManager.turtle;
        hiddenObjectsInThisGame[16].GetComponent<HiddenObject>().translatedWord = LanguageManager.greekStatue;
        hiddenObjectsInThisGame[17].GetComponent<HiddenObject>().translatedWord = LanguageManager.spider;
        hiddenObjectsInThisGame[18].GetComponent<HiddenObject>().translatedWord = LanguageManager.grapes;
        hiddenObjectsInThisGame[19].GetComponent<HiddenObject>().translatedWord = LanguageManager.daisy;
        hiddenObjectsInThisGame[20].GetComponent<HiddenObject>().translatedWord = LanguageManager.ball;
        hiddenObjectsInThisGame[21].GetComponent<HiddenObject>().translatedWord = LanguageManager.dog;
        hiddenObjectsInThisGame[22].GetComponent<HiddenObject>().translatedWord = LanguageManager.globe;
        hiddenObjectsInThisGame[23].GetComponent<HiddenObject>().translatedWord = LanguageManager.iceCream;
        hiddenObjectsInThisGame[24].GetComponent<HiddenObject>().translatedWord = LanguageManager.horse;
        hiddenObjectsInThisGame[25].GetComponent<HiddenObject>().translatedWord = LanguageManager.rabbit;
        hiddenObjectsInThisGame[26].GetComponent<HiddenObject>().translatedWord = LanguageManager.rat;
        hiddenObjectsInThisGame[27].GetComponent<HiddenObject>().translatedWord = LanguageManager.lizard;
        hiddenObjectsInThisGame[28].GetComponent<HiddenObject>().translatedWord = LanguageManager.clock;
        hiddenObjectsInThisGame[29].GetComponent<HiddenObject>().translatedWord = LanguageManager.salami;
        hiddenObjectsInThisGame[30].GetComponent<HiddenObject>().translatedWord = LanguageManager.bowlingPin;
        hiddenObjectsInThisGame[31].GetComponent<HiddenObject>().translatedWord = LanguageManager.letter;

        // StartTimeAttackMode is invoked by name after gameControllerTA.startGameTime seconds.
        Invoke("StartTimeAttackMode", gameControllerTA.startGameTime);
    }

    void StartTimeAttackMode()
    {
        // Time attack reads slot 2 of gameNumberInLevel and starts only when it holds 1.
        if (1 == GeneralSettings.gameNumberInLevel[2])
        {
            Variables.startGame = true;
            for (int i = 0; i < hiddenObjectsInThisGame.Length; i++)
            {
                // All colliders are switched off before EnableCollider is called below.
                hiddenObjectsInThisGame[i].collider2D.enabled = false;
            }
            // hiddenObjectName values become keys, so duplicates would make Add throw.
            gameControllerTA.hiddenObjectsDictionary = new Dictionary<string, string>(hiddenObjectsInThisGame.Length);
            for (int i = 0; i < hiddenObjectsInThisGame.Length; i++)
            {
                gameControllerTA.hiddenObjectsDictionary.Add(hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().hiddenObjectName, hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().translatedWord);
            }
            gameControllerTA.hiddenObjectsDictionary = Randomness.ShuffleStringsDictionary(gameControllerTA.hiddenObjectsDictionary);
            keys = new List<string>(gameControllerTA.hiddenObjectsDictionary.Keys);
            // The words of the first four shuffled keys fill the item slots; this needs at least
            // four objects.
            gameControllerTA.items.item1text.text = gameControllerTA.hiddenObjectsDictionary[keys[0]];
            gameControllerTA.items.item2text.text = gameControllerTA.hiddenObjectsDictionary[keys[1]];
            gameControllerTA.items.item3text.text = gameControllerTA.hiddenObjectsDictionary[keys[2]];
            gameControllerTA.items.item4text.text = gameControllerTA.hiddenObjectsDictionary[keys[3]];
            // EnableCollider is called once per item slot.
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
			FindHiddenObjects();
			// The end check runs after the tap check each frame, while the flag is up.
			WinTimeAttack();
		}
	}

	void WinTimeAttack()
	{
        // The round ends only when TimeInt is exactly 0; the number of objects found plays no
        // part.
        if (1 == GeneralSettings.gameNumberInLevel[2] && 0 == gameControllerTA.TimeInt)
        {
            print("time int < 0");
            // Lowering the shared flag stops both per-frame calls, so the rewards below are added
            // once.
            Variables.startGame = false;
            Invoke("CallFinishLevelHolder", 1.1f);
            GeneralSettings.gameNumberInLevel[2] = GeneralSettings.gameNumberInLevel[2];
            GeneralSettings.coins += GeneralSettings.coinsAddedOnEndOfLevel;
            // The round's pointsSum is added to points[2], which is saved under
            // pointsInLevelTwoTA.
            GeneralSettings.points[2] += gameControllerTA.pointsSum;

            // Only coins and points are written here; no stage-number key is saved for time
            // attack.
            PlayerPrefs.SetInt("coins", GeneralSettings.coins);
            PlayerPrefs.SetInt("pointsInLevelTwoTA", GeneralSettings.points[2]);
            PlayerPrefs.Save();
        }
    }

	/// <summary>
	/// Runs 1.1 s after time runs out: it clears the combo, shows the high-score menu, deactivates
	/// this object and messages the high-score script.
	/// </summary>
	void CallFinishLevelHolder()
	{
		gameControllerTA.ResetCombo ();
		gameControllerTA.menuManager.ShowMenu(gameControllerTA.menus.highScoreMenu);
		gameObject.SetActive (false);
		gameControllerTA.scripts.highScoreScript.SendMessage("FinishHolderInHighScoreMenu");
	}

    void FindHiddenObjects()
    {
        if (1 == GeneralSettings.gameNumberInLevel[2])
        {
            // The raycast runs from Input.mousePosition each frame, whether or not there is a
            // touch.
            string result = gameControllerTA.RaycastFunct2D(Input.mousePosition);
            if (Input.touchCount == 1)
            {
                // Only a lone touch, on the frame it ends or is cancelled, counts as a tap.
                if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
                {
                    // Taps that finish a zoom or a pan of the zoomed image are ignored.
                    if (!Variables.isMovingZoomedImage && !Variables.isZooming)
                    {
                        if (result.Equals("Background"))
                        {
                            // Tapping the background calls WrongAnswer.
                            gameControllerTA.WrongAnswer();
                        }
                        else if (result.Equals(string.Empty) || result.Equals("Buttons")
                                || result.Equals("BuyCoins"))
                        {
                            // Empty and button hits return early, which also skips ComboByTime for
                            // this frame.
                            return;
                        }
                        else
                        {
                            // Any other hit name is treated as a hidden object with an
                            // AnimationHolder child.
                            GameObject.Find(result + "/AnimationHolder").animation.Play();
                            SetBingo(result);
                            // The collider is disabled so each object can be found only once.
                            GameObject.Find(result).collider2D.enabled = false;
                            // The find count still rises here, although the round's end depends
                            // only on time.
                            gameControllerTA.numberOfHiddenObjects++;
                            gameControllerTA.AddScore(pointsPerObject);

                            key = GameObject.Find(result).GetComponent<HiddenObject>().hiddenObjectName;
                            value = GameObject.Find(result).GetComponent<HiddenObject>().translatedWord;
                            // The found object's name and word are passed to ChangeObjectInList.
                            gameControllerTA.ChangeObjectInList(key, value);

                            gameControllerTA.FillCombo();
                            gameControllerTA.ResetWrongAnswers();
                            gameControllerTA.DisableHint();
                        }
                    }
                }
            }
            // The time-based combo is updated every frame while time attack is the current mode.
            gameControllerTA.ComboByTime();
        }
    }

    void SetBingo(string result)
    {
        stateInfo = gameControllerTA.bingos.bingoAnimator.GetCurrentAnimatorStateInfo(0);
        // If the bingo state is already current on layer 0, it restarts from time 0; otherwise
        // Play starts it.
        if (stateInfo.nameHash == gameControllerTA.bingos.bingoStateHash)
        {
            gameControllerTA.bingos.bingoAnimator.Play(gameControllerTA.bingos.bingoStateHash, -1, 0f);
        }
        else gameControllerTA.bingos.bingoAnimator.Play(gameControllerTA.bingos.bingoStateHash);
        // The bingo is moved to the world position of the found object.
        gameControllerTA.bingos.bingo.transform.position = GameObject.Find(result).transform.position;
        // The checks run from 2x to 6x, so the lowest set flag wins; with none set, the label
        // reads "X1".
        if (gameControllerTA.combos.combo2x)
        {
            gameControllerTA.bingos.bingoMultiplierText.text = "X2";
        }
        else if (gameControllerTA.combos.combo3x)
        {
            gameControllerTA.bingos.bingoMultiplierText.text = "X3";
        }
        else if (gameControllerTA.combos.combo4x)
        {
            gameControllerTA.bingos.bingoMultiplierText.text = "X4";
        }
        else if (gameControllerTA.combos.combo5x)
        {
            gameControllerTA.bingos.bingoMultiplierText.text = "X5";
        }
        else if (gameControllerTA.combos.combo6x)
        {
            gameControllerTA.bingos.bingoMultiplierText.text = "X6";
        }
        else
        {
            gameControllerTA.bingos.bingoMultiplierText.text = "X1";
        }
    }
}
