/*
 * Runs one timed hidden-object round in world 2. On level ten it shows one of six game objects,
 * chosen by the stored game number; on level 9 it shows gameTA. Awake saves progress, resets score
 * and state, hides the registered menus, activates the chosen game and schedules StartGame after
 * 1.25 s. StartGame sets Variables.startGame, which gates the hint timers and the wrong-answer
 * window in Update, and starts a count-up timer or a 30-second countdown. Found objects flow
 * through ChangeObjectInList, SetAndRemoveText and EnableCollider, which consume
 * hiddenObjectsDictionary one entry at a time. Pause, penalty and coin-video paths share
 * Variables.startGame and Variables.pauseOn with StopAllCoroutines, and every path that resumes
 * starts a fresh timer coroutine.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class GameControllerLevelTen : MonoBehaviour
{
    /// <summary>
    /// Scene references grouped by role and assigned in the Inspector; scripts is used only to
    /// restart the penalty pause script, and the other groups hold the combo bar, game roots,
    /// menus, hint state and bingo data.
    /// </summary>
    public ScriptsL7 scripts;
    public ItemsL7 items;
    public CombosL7 combos;
    public GamesL7 games;
    public MenusL7 menus;
    public HintL7 hints;
    public BingoL7 bingos;
    public MenuManager menuManager;

    /// <summary>
    /// playTime is the elapsed-seconds counter for Playtimer; minutes and seconds are shared
    /// display values that both timer coroutines overwrite.
    /// </summary>
    private int playTime = 0, minutes = 0, seconds = 0;
    public Text timeText;
    GameObject item1, item2, item3, item4;
    Text item1text, item2text, item3text, item4text;

    /// <summary>
    /// pointsSum is mirrored into GeneralSettings.world2PointsSum after every AddScore;
    /// numberOfHiddenObjects must be above zero for FillCombo to advance the multiplier.
    /// </summary>
    [HideInInspector]
    public int pointsSum, numberOfHiddenObjects;
    [HideInInspector]
    public Dictionary<string, string> hiddenObjectsDictionary;
    [HideInInspector]
    public float startGameTime, timerForWrongAnswers;
    [HideInInspector]
    public bool isWrongAnswer;
    [HideInInspector]
    public int numberOfWrongAnswers;

    private void Awake()
    {
        // Stores the current world-2 level and world in PlayerPrefs and saves them immediately, so
        // they persist across sessions.
        PlayerPrefs.SetInt("world2Level", GeneralSettings.world2CurrentLevel);
        PlayerPrefs.SetInt("world", GeneralSettings.currentWorld);
        PlayerPrefs.Save();
        // world2GameNumberInLevel is indexed by level number, so the array must be long enough to
        // hold the current level's index.
        print("game in level " + GeneralSettings.world2CurrentLevel + ": " + GeneralSettings.world2GameNumberInLevel[GeneralSettings.world2CurrentLevel]);

        startGameTime = 1.25f;
        pointsSum = numberOfHiddenObjects = 0;
        // The shared score starts at zero for every round because it is copied from the freshly
        // zeroed pointsSum.
        GeneralSettings.world2PointsSum = pointsSum;
        items.item1text.text = items.item2text.text = items.item3text.text = items.item4text.text = string.Empty;
        timerForWrongAnswers = 0f;
        numberOfWrongAnswers = 0;
        // Hashing the state path once here lets animator checks elsewhere compare integers instead
        // of strings.
        bingos.bingoStateHash = Animator.StringToHash("Base Layer.Bingo2Animation");

        // Starting value of the level-9 countdown in seconds; it is set only here, so resuming
        // continues from whatever remains.
        timeInt = 30;
        // A hint stays visible for 1.5 s; after 10 s without a hint, while coins suffice, the hint
        // button pulses.
        hints.hintDisableTime = 1.5f;
        hints.hintInactivityTime = 10f;
        hints.lostCoinsState = Animator.StringToHash("Base Layer.LoseCoins");
        hints.buyCoinsState = Animator.StringToHash("Base Layer.BuyHints");

        // The five menus are handed to menuManager as its disabledObjects list and then each one
        // is hidden, so only the game is visible during the start delay.
        menuManager.disabledObjects = new GameObject[5];
        menuManager.disabledObjects[0] = menus.pauseMenu;
        menuManager.disabledObjects[1] = menus.highScoreMenu;
        menuManager.disabledObjects[2] = menus.penaltyPauseMenu;
        menuManager.disabledObjects[3] = menus.gamePlayMenu;
        menuManager.disabledObjects[4] = menus.videoForCoinsMenu;

        menuManager.DisableObject(menus.pauseMenu);
        menuManager.DisableObject(menus.highScoreMenu);
        menuManager.DisableObject(menus.penaltyPauseMenu);
        menuManager.DisableObject(menus.gamePlayMenu);
        menuManager.DisableObject(menus.videoForCoinsMenu);

        // Only game numbers 1 to 6 on level ten and 1 on level 9 activate anything; any other
        // number or level leaves every game object as it is.
        if (GeneralSettings.world2CurrentLevel == GeneralSettings.LEVEL_TEN)
        {
            switch (GeneralSettings.world2GameNumberInLevel[GeneralSettings.LEVEL_TEN])
            {
                case 1:
                    if (!games.game1.activeSelf)
                        games.game1.SetActive(true);
                    break;

                case 2:
                    if (!games.game2.activeSelf)
                        games.game2.SetActive(true);
                    break;

                case 3:
                    if (!games.game3.activeSelf)
                        games.game3.SetActive(true);
                    break;

                case 4:
                    if (!games.game4.activeSelf)
                        games.game4.SetActive(true);
                    break;

                case 5:
                    if (!games.game5.activeSelf)
                        games.game5.SetActive(true);
                    break;

                case 6:
                    if (!games.game6.activeSelf)
                        games.game6.SetActive(true);
                    break;
            }
        }
        else if(GeneralSettings.world2CurrentLevel == 9)
        {
            switch (GeneralSettings.world2GameNumberInLevel[9])
            {
                case 1:
                    if (!games.gameTA.activeSelf)
                        games.gameTA.SetActive(true);
                    break;
            }
        }

        // Invoke looks StartGame up by name, so renaming that method silently stops the round from
        // starting.
        Invoke("StartGame", startGameTime);

        // This only enables the hint button when coins suffice; it does not disable it when they
        // don't.
        CheckCoinsForHint();

        SoundManager.Instance.BackgroundMenuMusicStop();
        SoundManager.Instance.BackgroundMusicPlay();
	
        //change the text font, wheather the language is Russian
        ChangeFontForRussian();
    }

    public Font normalFont;
    public Font russianFont;
    public Font currentUsedFont;

    public void ChangeFontForRussian()
    {
        // Swaps fonts in one direction only when currentUsedFont disagrees with the chosen
        // language. For example, with "_rus" chosen and currentUsedFont at normalFont, every Text
        // using normalFont switches to russianFont; a second call then matches neither condition
        // and does nothing.
        if (PlayerPrefs.GetString("choosenLanguage") == "_rus" && currentUsedFont != russianFont)
        {
            currentUsedFont = russianFont;
            // Resources.FindObjectsOfTypeAll also returns inactive objects, so texts in hidden
            // menus are switched too; only texts using exactly normalFont change, which leaves
            // other fonts alone.
            Text[] objectsWithText = Resources.FindObjectsOfTypeAll<Text>();
            foreach (Text textElement in objectsWithText)
            {
                if (textElement.font == normalFont)
                {
                    textElement.font = russianFont;
                }
            }
        }

        if (PlayerPrefs.GetString("choosenLanguage") != "_rus" && currentUsedFont == russianFont)
        {
            currentUsedFont = normalFont;
            Text[] objectsWithText = Resources.FindObjectsOfTypeAll<Text>();
            foreach (Text textElement in objectsWithText)
            {
                if (textElement.font == russianFont)
                {
                    textElement.font = normalFont;
                }
            }
        }
    }

    private void StartGame()
    {
        menuManager.ShowMenu(menus.gamePlayMenu);
        Variables.startGame = true;

        // Empties the combo bar and clears every multiplier, so the first find starts at 2x.
        combos.comboFull.fillAmount = 0f;
        combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;

        playTime = 0;
        seconds = 0;
        minutes = 0;
        // Level ten counts up from 00:00. Level 9 first shows 00:30, with minutes just zeroed,
        // then counts down. Any other level gets no timer.
        if (GeneralSettings.world2CurrentLevel == GeneralSettings.LEVEL_TEN)
        {
            StartCoroutine(Playtimer());
        }
        else if (GeneralSettings.world2CurrentLevel == 9)
        {
            timeText.text = string.Format("{0:00}:{1:00}", minutes, 30);
            StartCoroutine(CountdownTimer());
        }
    }

    private void Update()
    {
        if (Variables.startGame)
        {
            HintBtnInactivity();
            DisableHintAfterSeconds();

            // The miss window only drains after a wrong answer; otherwise it stays at zero.
            if (isWrongAnswer)
            {
                timerForWrongAnswers -= Time.deltaTime;
            }

            // When the window has run out, the miss count is cleared. Each WrongAnswer restores 2
            // s, so misses add up toward five only while each comes within 2 s of the previous
            // one; a longer gap starts the count over.
            if (timerForWrongAnswers <= 0f)
            {
                timerForWrongAnswers = 0f;
                numberOfWrongAnswers = 0;
                isWrongAnswer = false;
            }

            // Runs after the window check, so a fifth miss is judged against the count still
            // inside the window.
            PauseGameOnFiveWrongAnswers();
        }

        // Called outside the startGame gate so that Escape can also resume from a paused state.
        PauseGameOnBackspace();
    }

    private void PauseGameOnBackspace()
    {
        // Escape pauses a running round and resumes any state with pauseOn set, including the
        // coin-video menu opened by BuyCoins; during the start delay neither flag may be set, and
        // then nothing happens.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Variables.startGame)
            {
                PauseGame();
            }
            else if (Variables.pauseOn)
            {
                ResumeGame();
            }
        }
    }

    private int timeInt;
    /// <summary>
    /// Public access to the remaining countdown seconds, so other components can read or change the
    /// level-9 clock.
    /// </summary>
    public int TimeInt
    {
        get
        {
            return timeInt;
        }
        set
        {
            timeInt = value;
        }
    }
    /// <summary>
    /// Counts up once per second while Variables.startGame holds. The flag is checked only after
    /// each wait, so a pause ends the loop on its next tick. For example, playTime 125 gives 125 %
    /// 60 = 5 seconds and 125 / 60 = 2 minutes, shown as "02:05"; minutes wrap back to 00 at 3600.
    /// </summary>
    IEnumerator Playtimer()
    {
        while (Variables.startGame)
        {
            yield return new WaitForSeconds(1);
            playTime++;
            seconds = playTime % 60;
            minutes = playTime / 60 % 60;
            timeText.text = string.Format("{0:00}:{1:00}", minutes, seconds);
        }
    }

    /// <summary>
    /// Counts down once per second, playing the clock sound when 5 to 1 seconds remain, before the
    /// decrement. For example, TimeInt 5 plays the clock, becomes 4 and shows "00:04".
    /// </summary>
    IEnumerator CountdownTimer()
    {
        while (Variables.startGame)
        {
            yield return new WaitForSeconds(1);
            if (TimeInt > 0)
            {
                if (TimeInt <= 5 && TimeInt > 0)
                {
                    SoundManager.Instance.ClockPlay();
                }

                TimeInt--;
                seconds = TimeInt % 60;
                minutes = TimeInt / 60 % 60;
                timeText.text = string.Format("{0:00}:{1:00}", minutes, seconds);
            }
            else
            {
                timeText.text = string.Format("{0:00}:{1:00}", minutes, TimeInt);
                SoundManager.Instance.ClockPlayStop();
                SoundManager.Instance.ClockEndPlay();
            }
        }
    }

    /// <summary>
    /// Drives the idle pulse of the hint button. While no hint shows and coins suffice, the timer
    /// counts down from 10. Once it drops below zero, the next frame plays the button animation and
    /// sound and restarts at 10. With a hint on or too few coins, it is held at 10.
    /// </summary>
    private void HintBtnInactivity()
    {
        if (hints.hintInactivityTime >= 0f && !hints.hintOn && GeneralSettings.coins >= GeneralSettings.coinsForHint)
        {
            hints.hintInactivityTime -= Time.deltaTime;
        }
        else if (!hints.hintOn && GeneralSettings.coins >= GeneralSettings.coinsForHint)
        {
            hints.buttonHintAnimHolder.animation.Play();
            SoundManager.Instance.SoundHintInactivity();
            hints.hintInactivityTime = 10f;
        }
        else if (hints.hintOn || GeneralSettings.coins < GeneralSettings.coinsForHint)
        {
            hints.hintInactivityTime = 10f;
        }
    }

    private void DisableHintAfterSeconds()
    {
        // A shown hint counts down from 1.5 s. At zero hintOn flips to false, because this branch
        // runs only while it is true, and the marker is hidden.
        if (hints.hintOn)
        {
            hints.hintDisableTime -= Time.deltaTime;
            if (hints.hintDisableTime <= 0f)
            {
                hints.hintOn = !hints.hintOn;
                // FindGameObjectsWithTag returns only active objects, which are exactly the hint
                // markers on screen.
                GameObject[] hintsArray = GameObject.FindGameObjectsWithTag("Hint");
                for (int i = 0; i < hintsArray.Length; i++)
                {
                    hintsArray[i].SetActive(false);
                }
                hints.hintInactivityTime = 10f;
                hints.hintDisableTime = 1.5f;
                // The button comes back only if coins still cover another hint; HintTheObject
                // disabled it when the hint appeared.
                CheckCoinsForHint();
            }
        }
    }

    /// <summary>
    /// Waits at least one frame, then until the current state on layer 0 reaches normalizedTime 1,
    /// so the game is hidden only after the pause menu's animation has finished playing.
    /// </summary>
    public IEnumerator WaitForAnimation(Animator animator)
    {
        do
        {
            yield return null;
        } while (animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 1f);

        if (GeneralSettings.world2CurrentLevel == GeneralSettings.LEVEL_TEN)
        {
            switch (GeneralSettings.world2GameNumberInLevel[GeneralSettings.LEVEL_TEN])
            {
                case 1:
                    games.game1.SetActive(false);
                    break;

                case 2:
                    games.game2.SetActive(false);
                    break;

                case 3:
                    games.game3.SetActive(false);
                    break;

                case 4:
                    games.game4.SetActive(false);
                    break;

                case 5:
                    games.game5.SetActive(false);
                    break;

                case 6:
                    games.game6.SetActive(false);
                    break;
            }
        }
        else if (GeneralSettings.world2CurrentLevel == 9)
        {
            switch (GeneralSettings.world2GameNumberInLevel[9])
            {
                case 1:
                    games.gameTA.SetActive(false);
                    break;
            }
        }

        // Stops the running timer and any other coroutine on this component; the remaining lines
        // still run because no further yield follows.
        StopAllCoroutines();
        ResetCombo();
        DisableHint();

        SoundManager.Instance.BackgroundMusicStop();
        SoundManager.Instance.BackgroundMenuMusicPlay();

        SoundManager.Instance.SoundClickPlay();
    }

    /// <summary>
    /// Clearing Variables.startGame halts Update's gated logic at once and ends the timer loop on
    /// its next tick; the game is hidden later by WaitForAnimation.
    /// </summary>
    public void PauseGame()
    {
        menuManager.ShowMenu(menus.pauseMenu);
        Variables.startGame = false;
        Variables.pauseOn = true;
        StartCoroutine(WaitForAnimation(menus.pauseMenu.GetComponent<Animator>()));

        BannerAndInterstital.Instance.ShowBanner();
    }

    public void ResumeGame()
    {
        BannerAndInterstital.Instance.HideBanner();

        // The game object is reactivated immediately, but Variables.startGame and the timer wait
        // in WaitForPauseMenuToClose until the pause menus have closed.
        menuManager.ShowMenu(menus.gamePlayMenu);
        StopAllCoroutines(); // also ends a timer that a pause shorter than its animation left waiting
        StartCoroutine(WaitForPauseMenuToClose());
        if (GeneralSettings.world2CurrentLevel == GeneralSettings.LEVEL_TEN)
        {
            switch (GeneralSettings.world2GameNumberInLevel[GeneralSettings.LEVEL_TEN])
            {
                case 1:
                    if (!games.game1.activeSelf)
                        games.game1.SetActive(true);
                    break;

                case 2:
                    if (!games.game2.activeSelf)
                        games.game2.SetActive(true);
                    break;

                case 3:
                    if (!games.game3.activeSelf)
                        games.game3.SetActive(true);
                    break;

                case 4:
                    if (!games.game4.activeSelf)
                        games.game4.SetActive(true);
                    break;

                case 5:
                    if (!games.game5.activeSelf)
                        games.game5.SetActive(true);
                    break;

                case 6:
                    if (!games.game6.activeSelf)
                        games.game6.SetActive(true);
                    break;
            }
        }
        else if (GeneralSettings.world2CurrentLevel == 9)
        {
            switch (GeneralSettings.world2GameNumberInLevel[9])
            {
                case 1:
                    if (!games.gameTA.activeSelf)
                        games.gameTA.SetActive(true);
                    break;
            }
        }

        SoundManager.Instance.BackgroundMenuMusicStop();
        SoundManager.Instance.BackgroundMusicPlay();

        SoundManager.Instance.SoundClickPlay();
    }

    /// <summary>
    /// Waits at least one frame, then until both the pause and penalty menus are inactive, before
    /// restoring the flags and starting the level's timer. While the penalty menu stays open, play
    /// and the timer stay stopped.
    /// </summary>
    IEnumerator WaitForPauseMenuToClose()
    {
        do
        {
            yield return null;
        } while (menus.pauseMenu.activeSelf || menus.penaltyPauseMenu.activeSelf);

        Variables.startGame = true;
        Variables.pauseOn = false;
        if (GeneralSettings.world2CurrentLevel == GeneralSettings.LEVEL_TEN)
            StartCoroutine(Playtimer());
        else if (GeneralSettings.world2CurrentLevel == 9)
            StartCoroutine(CountdownTimer());
    }

    /// <summary>
    /// Compares value with the four list labels in order and replaces only the first one that
    /// matches. For example, with labels "Apple", "Car", "Fish" and "Moon", the value "Car" refills
    /// slot 2 from the dictionary. With no match, nothing changes.
    /// </summary>
    public void ChangeObjectInList(string key, string value)
    {
        if (items.item1text.text.Equals(value))
        {
            SetAndRemoveText(items.item1text, items.item1AnimHolder);
        }
        else if (items.item2text.text.Equals(value))
        {
            SetAndRemoveText(items.item2text, items.item2AnimHolder);
        }
        else if (items.item3text.text.Equals(value))
        {
            SetAndRemoveText(items.item3text, items.item3AnimHolder);
        }
        else if (items.item4text.text.Equals(value))
        {
            SetAndRemoveText(items.item4text, items.item4AnimHolder);
        }
    }

    /// <summary>
    /// Reads the first remaining entry's value before EnableCollider removes that same entry, so
    /// the new label and the newly clickable object belong to one item. Swapping these steps would
    /// show the following item's name.
    /// </summary>
    private void SetAndRemoveText(Text itemText, GameObject itemAnimationHolder)
    {
        if (hiddenObjectsDictionary.Count > 0)
        {
            itemText.text = hiddenObjectsDictionary.First().Value;
            itemAnimationHolder.animation.Play("ItemsAnimation");
        }
        else
        {
            // With nothing left to find, the slot is emptied and plays its disappear animation
            // instead.
            itemText.text = string.Empty;
            itemAnimationHolder.animation.Play("ItemsDisapearAnimation");
        }
        EnableCollider();
    }

    /// <summary>
    /// Makes the next object clickable: the first key is mapped to a scene object named Object_N,
    /// for example "Car" to Object_5, and its 2D collider is enabled. GameObject.Find searches only
    /// active objects. An empty dictionary does nothing.
    /// </summary>
    public void EnableCollider()
    {
        if (hiddenObjectsDictionary.Count > 0)
        {
            switch (hiddenObjectsDictionary.First().Key)
            {
                case "Apple":
                    GameObject.Find("Object_1").collider2D.enabled = true;
                    break;
                case "Eagle":
                    GameObject.Find("Object_2").collider2D.enabled = true;
                    break;
                case "Photo Camera":
                    GameObject.Find("Object_3").collider2D.enabled = true;
                    break;
                case "Watermelon":
                    GameObject.Find("Object_4").collider2D.enabled = true;
                    break;
                case "Car":
                    GameObject.Find("Object_5").collider2D.enabled = true;
                    break;
                case "Ship":
                    GameObject.Find("Object_6").collider2D.enabled = true;
                    break;
                case "Fish":
                    GameObject.Find("Object_7").collider2D.enabled = true;
                    break;
                case "Butterfly":
                    GameObject.Find("Object_8").collider2D.enabled = true;
                    break;
                case "Frog":
                    GameObject.Find("Object_9").collider2D.enabled = true;
                    break;
                case "Clock":
                    GameObject.Find("Object_10").collider2D.enabled = true;
                    break;
                case "Radio":
                    GameObject.Find("Object_11").collider2D.enabled = true;
                    break;
                case "Saxophone":
                    GameObject.Find("Object_12").collider2D.enabled = true;
                    break;
                case "Helmet":
                    GameObject.Find("Object_13").collider2D.enabled = true;
                    break;
                case "Gray Bear":
                    GameObject.Find("Object_14").collider2D.enabled = true;
                    break;
                case "Coconut":
                    GameObject.Find("Object_15").collider2D.enabled = true;
                    break;
                case "Starfish":
                    GameObject.Find("Object_16").collider2D.enabled = true;
                    break;
                case "Vase":
                    GameObject.Find("Object_17").collider2D.enabled = true;
                    break;
                case "Hat":
                    GameObject.Find("Object_18").collider2D.enabled = true;
                    break;
                case "Violin":
                    GameObject.Find("Object_19").collider2D.enabled = true;
                    break;
                case "Spade":
                    GameObject.Find("Object_20").collider2D.enabled = true;
                    break;
                case "Pliers":
                    GameObject.Find("Object_21").collider2D.enabled = true;
                    break;
                case "Carrots":
                    GameObject.Find("Object_22").collider2D.enabled = true;
                    break;
                case "Moon":
                    GameObject.Find("Object_23").collider2D.enabled = true;
                    break;
                case "Letter M":
                    GameObject.Find("Object_24").collider2D.enabled = true;
                    break;
                case "Pinecone":
                    GameObject.Find("Object_25").collider2D.enabled = true;
                    break;
                case "Chair":
                    GameObject.Find("Object_26").collider2D.enabled = true;
                    break;
                case "Movie Projector":
                    GameObject.Find("Object_27").collider2D.enabled = true;
                    break;
                case "Bat":
                    GameObject.Find("Object_28").collider2D.enabled = true;
                    break;
                case "Arrow":
                    GameObject.Find("Object_29").collider2D.enabled = true;
                    break;
                case "Funnel":
                    GameObject.Find("Object_30").collider2D.enabled = true;
                    break;
                case "Bracelet":
                    GameObject.Find("Object_31").collider2D.enabled = true;
                    break;
                case "Broccoli":
                    GameObject.Find("Object_32").collider2D.enabled = true;
                    break;
                case "Oranges":
                    GameObject.Find("Object_33").collider2D.enabled = true;
                    break;
                case "Motorbike":
                    GameObject.Find("Object_34").collider2D.enabled = true;
                    break;
                case "Fawn":
                    GameObject.Find("Object_35").collider2D.enabled = true;
                    break;
                case "Umbrella":
                    GameObject.Find("Object_36").collider2D.enabled = true;
                    break;
                case "Chilly Pepper":
                    GameObject.Find("Object_37").collider2D.enabled = true;
                    break;
                case "Lion":
                    GameObject.Find("Object_38").collider2D.enabled = true;
                    break;
                case "Shell":
                    GameObject.Find("Object_39").collider2D.enabled = true;
                    break;
                case "Lizard":
                    GameObject.Find("Object_40").collider2D.enabled = true;
                    break;
                case "Beetle":
                    GameObject.Find("Object_41").collider2D.enabled = true;
                    break;
                case "Tape Measure":
                    GameObject.Find("Object_42").collider2D.enabled = true;
                    break;
            }
            // The entry is removed even when its key matches no case, so an unknown key is skipped
            // rather than blocking the queue.
            hiddenObjectsDictionary.Remove(hiddenObjectsDictionary.First().Key);
        }
    }

    /// <summary>
    /// Applies the first multiplier flag found, checked from 2x up to 6x; FillCombo keeps only one
    /// set. For example, combo3x with 10 points per object adds 30, and no flag adds 10.
    /// </summary>
    public void AddScore(int pointsPerObject)
    {
        if (combos.combo2x)
        {
            pointsSum += 2 * pointsPerObject;
        }
        else if (combos.combo3x)
        {
            pointsSum += 3 * pointsPerObject;
        }
        else if (combos.combo4x)
        {
            pointsSum += 4 * pointsPerObject;
        }
        else if (combos.combo5x)
        {
            pointsSum += 5 * pointsPerObject;
        }
        else if (combos.combo6x)
        {
            pointsSum += 6 * pointsPerObject;
        }
        else
        {
            pointsSum += 1 * pointsPerObject;
        }

        // Mirrored after each addition, so the shared total always matches this round's score.
        GeneralSettings.world2PointsSum = pointsSum;
    }

    /// <summary>
    /// Each find advances the multiplier by one step, provided hidden objects are counted. An empty
    /// bar starts 2x; a bar that has drained below full moves 2x to 3x and so on up to 6x, which
    /// stays at 6x. A bar still at exactly 1 matches no branch, so two finds in the same instant
    /// give a single step. For example, a find sets 2x at fill 1, the bar drains to 0.8, and the
    /// next find sets 3x and refills to 1.
    /// </summary>
    public void FillCombo()
    {
        if (numberOfHiddenObjects > 0)
        {
            if (combos.comboFull.fillAmount == 0f)
            {
                combos.comboFull.fillAmount = 1f;
                combos.combo2x = true;
            }
            else if (combos.comboFull.fillAmount < 1f && combos.combo2x)
            {
                combos.comboFull.fillAmount = 1f;
                combos.combo2x = false;
                combos.combo3x = true;
            }
            else if (combos.comboFull.fillAmount < 1f && combos.combo3x)
            {
                combos.comboFull.fillAmount = 1f;
                combos.combo2x = combos.combo3x = false;
                combos.combo4x = true;
            }
            else if (combos.comboFull.fillAmount < 1f && combos.combo4x)
            {
                combos.comboFull.fillAmount = 1f;
                combos.combo2x = combos.combo3x = combos.combo4x = false;
                combos.combo5x = true;
            }
            else if (combos.comboFull.fillAmount < 1f && combos.combo5x)
            {
                combos.comboFull.fillAmount = 1f;
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
                combos.combo6x = true;
            }
            else if (combos.comboFull.fillAmount < 1f && combos.combo6x)
            {
                combos.comboFull.fillAmount = 1f;
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
                combos.combo6x = true;
            }
        }

        // The sound and the idle-timer reset happen on every call, even when no hidden objects are
        // counted.
        SoundManager.Instance.SoundCorrectPlay();
        hints.hintInactivityTime = 10f;
    }
    /// <summary>
    /// Drains the bar by one third per second of frame time, so a full bar lasts 3 s if this is
    /// called every frame; at zero all multipliers clear. Each branch also clears the lower flags,
    /// leaving only the highest one set.
    /// </summary>
    public void ComboByTime()
    {
        if (combos.combo2x)
        {
            combos.comboFull.fillAmount -= 1f / 3f * Time.deltaTime;
            if (combos.comboFull.fillAmount <= 0f)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else if (combos.combo3x)
        {
            combos.combo2x = false;
            combos.comboFull.fillAmount -= 1f / 3f * Time.deltaTime;
            if (combos.comboFull.fillAmount <= 0f)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else if (combos.combo4x)
        {
            combos.combo2x = combos.combo3x = false;
            combos.comboFull.fillAmount -= 1f / 3f * Time.deltaTime;
            if (combos.comboFull.fillAmount <= 0f)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else if (combos.combo5x)
        {
            combos.combo2x = combos.combo3x = combos.combo4x = false;
            combos.comboFull.fillAmount -= 1f / 3f * Time.deltaTime;
            if (combos.comboFull.fillAmount <= 0f)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else if (combos.combo6x)
        {
            combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
            combos.comboFull.fillAmount -= 1f / 3f * Time.deltaTime;
            if (combos.comboFull.fillAmount <= 0f)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else
        {
            // With no multiplier active, only 2x to 5x are cleared and the bar is left as it is.
            combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
        }
    }

    public void WrongAnswer()
    {
        // Each miss reopens the 2-second window and adds one to the count that Update compares
        // with five.
        isWrongAnswer = true;
        timerForWrongAnswers = 2f;

        if (timerForWrongAnswers >= 0f)
        {
            numberOfWrongAnswers++;
        }

        // The ray origin is the world point under the pointer; only its x and y are used, and z is
        // set to 20, the same depth as the hint markers.
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        Vector3 rayOrigin = ray.origin;
        GameObject wrongAnswerObj = WrongAnswerObjectPooler.instance.GetPooledObject();
        // With the pool empty, only the marker is skipped; the miss is counted and punished.
        if (wrongAnswerObj != null)
        {
            wrongAnswerObj.transform.position = new Vector3(rayOrigin.x, rayOrigin.y, 20f);
            wrongAnswerObj.transform.rotation = transform.rotation;
            wrongAnswerObj.SetActive(true);
        }

        SoundManager.Instance.SoundWrongPlay();

        // A miss cancels the multiplier and any shown hint, which also re-enables the hint button.
        ResetCombo();

        DisableHint();
    }

    /// <summary>
    /// Clears the miss window and hides every active marker tagged "WrongAnswer"; when no misses
    /// are counted, it changes nothing.
    /// </summary>
    public void ResetWrongAnswers()
    {
        if (numberOfWrongAnswers > 0)
        {
            numberOfWrongAnswers = 0;
            timerForWrongAnswers = 0f;
            isWrongAnswer = false;
            GameObject[] wrongArray = GameObject.FindGameObjectsWithTag("WrongAnswer");
            if (wrongArray != null)
            {
                for (int i = 0; i < wrongArray.Length; i++)
                {
                    wrongArray[i].SetActive(false);
                }
            }
            else
            {
                Debug.LogWarning("wrongArray is null: " + wrongArray);
            }
        }
    }

    /// <summary>
    /// The counters are cleared first so the next Update doesn't trigger a second penalty.
    /// PauseGame is reused to stop play and the timer, then its pause menu is swapped for the
    /// penalty menu.
    /// </summary>
    public void PauseGameOnFiveWrongAnswers()
    {
        if (numberOfWrongAnswers >= 5)
        {
            numberOfWrongAnswers = 0;
            timerForWrongAnswers = 0f;
            isWrongAnswer = false;

            PauseGame();
            if (menus.pauseMenu.activeSelf)
                menus.pauseMenu.SetActive(false);
            
            menuManager.ShowMenu(menus.penaltyPauseMenu);
            // SendMessage runs the penalty script's Start again, restarting its setup on every
            // penalty.
            scripts.penaltyPauseMenuScript.SendMessage("Start");
        }
    }

    /// <summary>
    /// Empties the bar and clears every multiplier, so the next find starts over at 2x.
    /// </summary>
    public void ResetCombo()
    {
        combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
        combos.comboFull.fillAmount = 0f;
    }

    public void Hint()
    {
        // A hint already showing makes the request do nothing except reset the combo and play the
        // click.
        if (!hints.hintOn)
        {
            if (GeneralSettings.coins >= GeneralSettings.coinsForHint)
            {
                // Coins are checked before the attempt but deducted after it, and only when hintOn
                // shows the hint appeared. For example, with 30 coins and a cost of 10, a shown
                // hint leaves 20, saved at once.
                HintTheObject();                                    
                // Only a hint that shows is paid for.
                if (hints.hintOn)
                {
                    GeneralSettings.coins = GeneralSettings.coins - GeneralSettings.coinsForHint;
                    PlayerPrefs.SetInt("coins", GeneralSettings.coins);
                    PlayerPrefs.Save();
                    // Restarts the lost-coins animation from its beginning, even if it was already
                    // playing.
                    hints.lostCoinsAnimator.Play(hints.lostCoinsState, -1, 0f);
                }
            }
            else
            {
                Debug.LogWarning("coins<: ");
                // Too few coins opens the coin-video menu, which pauses play.
                BuyCoins();
            }
        }

        // Asking for a hint always costs the current multiplier, whether or not a hint appears.
        ResetCombo();

        SoundManager.Instance.SoundClickPlay();
    }

    /// <summary>
    /// Marks the first child of "HiddenObjects" whose collider is enabled, which is the object
    /// currently waiting to be found. If the hint pool is empty, no hint appears and no coins are
    /// spent.
    /// </summary>
    private void HintTheObject()
    {
        GameObject hiddenObjects = GameObject.Find("HiddenObjects");
        if (hiddenObjects != null)
        {
            // Children are scanned in hierarchy order, and only the first child with an enabled
            // collider gets a marker.
            int childCount = hiddenObjects.transform.childCount;
            for (int i = 0; i < childCount; i++)
            {
                if (hiddenObjects.transform.GetChild(i).collider2D.enabled)
                {
                    GameObject hintObj = HintObjectPooler.instance.GetPooledObject();
                    if (hintObj == null) return;
                    hints.hintOn = true;
                    // The marker copies the target's x, y and rotation and sits at z 20.
                    hintObj.transform.position = new Vector3(hiddenObjects.transform.GetChild(i).transform.position.x, hiddenObjects.transform.GetChild(i).transform.position.y, 20f);
                    hintObj.transform.rotation = hiddenObjects.transform.GetChild(i).transform.rotation;
                    hintObj.SetActive(true);
                    // The button is disabled only when the marker is really visible in the
                    // hierarchy; otherwise it stays usable.
                    if (hintObj.activeInHierarchy)
                    {
                        DisableBtnHint();
                    }
                    break;
                }
            }
        }
        else
        {
            Debug.LogWarning("hiddenObjects is null: " + hiddenObjects);
        }
    }

    /// <summary>
    /// Resets both hint timers to their defaults, hides every active hint marker and re-enables the
    /// button without checking coins, unlike CheckCoinsForHint.
    /// </summary>
    public void DisableHint()
    {      
        hints.hintOn = false;
        hints.hintDisableTime = 1.5f;

        hints.hintInactivityTime = 10f;

        GameObject[] hintsArray = GameObject.FindGameObjectsWithTag("Hint");
        if (hintsArray != null)
        {
            for (int i = 0; i < hintsArray.Length; i++)
            {
                hintsArray[i].SetActive(false);
            }
            EnableBtnHint();
        }
        else
        {
            Debug.LogWarning("hintsArray is null: " + hintsArray);
        }
    }

    /// <summary>
    /// Only enables the button; when coins are short, the button keeps whatever state it had.
    /// </summary>
    private void CheckCoinsForHint()
    {
        if (GeneralSettings.coins >= GeneralSettings.coinsForHint)
        {
            EnableBtnHint();
        }
    }

    private void EnableBtnHint()
    {
        hints.btnHint.interactable = true;
    }

    private void DisableBtnHint()
    {
        hints.btnHint.interactable = false;
    }

    /// <summary>
    /// Pauses much like PauseGame, but hides the game right away instead of waiting for a menu
    /// animation, then shows the coin-video menu. Only a UnityException raised along the way is
    /// caught and logged; the steps after the failing one are skipped.
    /// </summary>
    private void BuyCoins()
    {
        try
        {
            menuManager.ShowMenu(menus.videoForCoinsMenu);
            Variables.startGame = false;
            Variables.pauseOn = true;
            StopAllCoroutines(); // ends the running timer now; the answer starts a new one
            if (GeneralSettings.world2CurrentLevel == GeneralSettings.LEVEL_TEN)
            {
                switch (GeneralSettings.world2GameNumberInLevel[GeneralSettings.LEVEL_TEN])
                {
                    case 1:
                        if (games.game1.activeSelf)
                            games.game1.SetActive(false);
                        break;

                    case 2:
                        if (games.game2.activeSelf)
                            games.game2.SetActive(false);
                        break;

                    case 3:
                        if (games.game3.activeSelf)
                            games.game3.SetActive(false);
                        break;

                    case 4:
                        if (games.game4.activeSelf)
                            games.game4.SetActive(false);
                        break;

                    case 5:
                        if (games.game5.activeSelf)
                            games.game5.SetActive(false);
                        break;

                    case 6:
                        if (games.game6.activeSelf)
                            games.game6.SetActive(false);
                        break;
                }
            }
            else if (GeneralSettings.world2CurrentLevel == 9)
            {
                switch (GeneralSettings.world2GameNumberInLevel[9])
                {
                    case 1:
                        if (games.gameTA.activeSelf)
                            games.gameTA.SetActive(false);
                        break;
                }
            }

            ResetCombo();
            DisableHint();

            SoundManager.Instance.BackgroundMusicStop();
            SoundManager.Instance.BackgroundMenuMusicPlay();

            SoundManager.Instance.SoundClickPlay();
        }
        catch (UnityException ex)
        {
            Debug.LogError("ex.Message: " + ex.Message);
        }
    }

    /// <summary>
    /// Requests the rewarded ad, then resumes straight away: flags restored, game reactivated and
    /// the level's timer restarted, without waiting for the ad to finish. Levels other than ten and
    /// 9 get the flags back but no timer.
    /// </summary>
    public void VideoForCoinsYes()
    {
        BannerAndInterstital.Instance.WatcUnityAdsVideoForCoins();

        Variables.startGame = true;
        Variables.pauseOn = false;       
        if (GeneralSettings.world2CurrentLevel == GeneralSettings.LEVEL_TEN)
        {
            switch (GeneralSettings.world2GameNumberInLevel[GeneralSettings.LEVEL_TEN])
            {
                case 1:
                    if (!games.game1.activeSelf)
                        games.game1.SetActive(true);
                    break;

                case 2:
                    if (!games.game2.activeSelf)
                        games.game2.SetActive(true);
                    break;

                case 3:
                    if (!games.game3.activeSelf)
                        games.game3.SetActive(true);
                    break;

                case 4:
                    if (!games.game4.activeSelf)
                        games.game4.SetActive(true);
                    break;

                case 5:
                    if (!games.game5.activeSelf)
                        games.game5.SetActive(true);
                    break;

                case 6:
                    if (!games.game6.activeSelf)
                        games.game6.SetActive(true);
                    break;
            }
            StartCoroutine(Playtimer());
        }
        else if (GeneralSettings.world2CurrentLevel == 9)
        {
            switch (GeneralSettings.world2GameNumberInLevel[9])
            {
                case 1:
                    if (!games.gameTA.activeSelf)
                        games.gameTA.SetActive(true);
                    break;
            }
            StartCoroutine(CountdownTimer());
        }

        SoundManager.Instance.BackgroundMenuMusicStop();
        SoundManager.Instance.BackgroundMusicPlay();

        SoundManager.Instance.SoundClickPlay();

        SoundManager.Instance.SoundClickPlay();
        menuManager.ShowMenu(menus.gamePlayMenu);
    }
    /// <summary>
    /// Resumes play exactly as the ad path does, without requesting an ad.
    /// </summary>
    public void VideoForCoinsNo()
    {
        Variables.startGame = true;
        Variables.pauseOn = false;
        if (GeneralSettings.world2CurrentLevel == GeneralSettings.LEVEL_TEN)
        {
            switch (GeneralSettings.world2GameNumberInLevel[GeneralSettings.LEVEL_TEN])
            {
                case 1:
                    if (!games.game1.activeSelf)
                        games.game1.SetActive(true);
                    break;

                case 2:
                    if (!games.game2.activeSelf)
                        games.game2.SetActive(true);
                    break;

                case 3:
                    if (!games.game3.activeSelf)
                        games.game3.SetActive(true);
                    break;

                case 4:
                    if (!games.game4.activeSelf)
                        games.game4.SetActive(true);
                    break;

                case 5:
                    if (!games.game5.activeSelf)
                        games.game5.SetActive(true);
                    break;

                case 6:
                    if (!games.game6.activeSelf)
                        games.game6.SetActive(true);
                    break;
            }
            StartCoroutine(Playtimer());
        }
        else if (GeneralSettings.world2CurrentLevel == 9)
        {
            switch (GeneralSettings.world2GameNumberInLevel[9])
            {
                case 1:
                    if (!games.gameTA.activeSelf)
                        games.gameTA.SetActive(true);
                    break;
            }
            StartCoroutine(CountdownTimer());
        }

        SoundManager.Instance.BackgroundMenuMusicStop();
        SoundManager.Instance.BackgroundMusicPlay();

        SoundManager.Instance.SoundClickPlay();

        SoundManager.Instance.SoundClickPlay();
        menuManager.ShowMenu(menus.gamePlayMenu);
    }
    /// <summary>
    /// Turns a screen position into a world point and casts a zero-length 2D ray there, which acts
    /// as a point query. Returns the hit collider's object name, or an empty string when nothing is
    /// under the point.
    /// </summary>
    public string RaycastFunct2D(Vector3 v)
    {
        Vector2 worldPoint = Camera.main.ScreenToWorldPoint(v);
        RaycastHit2D hit = Physics2D.Raycast(worldPoint, Vector2.zero);

        if (hit.collider != null)
        {
            return hit.transform.name;
        }
        else
        {
            return string.Empty;
        }
    }
}
