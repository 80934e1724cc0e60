/*
 * Runs one play session of a world-2 level. Awake resets score, wrong-answer, hint and menu state,
 * turns on the mini-game chosen by GeneralSettings.world2CurrentLevel and world2GameNumberInLevel,
 * and after startGameTime seconds StartGame starts a count-up clock (level 2) or a 30-second
 * countdown (level 3). The static flags Variables.startGame and Variables.pauseOn are shared
 * state. Update ticks hint, wrong-answer and penalty logic only while startGame is true, and the
 * timer coroutines loop only while it stays true. Pausing, the penalty pause and the coins video
 * menu clear startGame and stop coroutines, and ResumeGame or a VideoForCoins answer must start a
 * fresh timer. Found objects are handled by ChangeObjectInList, FillCombo and AddScore, misses by
 * WrongAnswer, and paid hints by Hint.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;

public class GameControllerLevelSeven : MonoBehaviour
{
    /// <summary>
    /// Groups of scene references that the methods below read and write. None is assigned in this
    /// class, and Awake dereferences most of them at once, so each must be set before Awake runs.
    /// </summary>
    public ScriptsL7 scripts;
    public ItemsL7 items;
    public CombosL7 combos;
    public GamesL7 games;
    public MenusL7 menus;
    public HintL7 hints;
    public BingoL7 bingos;
    /// <summary>
    /// Awake fills its disabledObjects array, and every menu switch in this class goes through its
    /// ShowMenu.
    /// </summary>
    public MenuManager menuManager;

    #region local variables

    /// <summary>
    /// playTime counts whole seconds up in level 2. minutes and seconds hold the split written to
    /// timeText, and the level-3 countdown reuses them.
    /// </summary>
    private int playTime, minutes, seconds;
    public Text timeText;

    private GameObject item1, item2, item3, item4;
    private Text item1text, item2text, item3text, item4text;

    /// <summary>
    /// Running score. AddScore copies it into GeneralSettings.world2PointsSum after every change.
    /// </summary>
    [HideInInspector]
    public int pointsSum;
    [HideInInspector]
	public int numberOfHiddenObjects;
    [HideInInspector]
    public Dictionary<string, string> hiddenObjectsDictionary;
    [HideInInspector]
    public float startGameTime;

    /// <summary>
    /// Seconds left in the window after the last miss. Each miss sets it to 2 and Update counts it
    /// down, so five misses trigger the penalty only if each comes within 2 s of the one before.
    /// Example: misses at 0, 1, 2.5, 3 and 4 s reach a count of 5; a gap of 2 s or more lets the
    /// counter fall back to 0.
    /// </summary>
    [HideInInspector]
    public float timerForWrongAnswers;
    bool isWrongAnswer;
    [HideInInspector]
    public int numberOfWrongAnswers;

    /// <summary>
    /// Seconds left in the level-3 countdown. Awake sets it to 30 and only CountdownTimer lowers
    /// it. Pauses never reset it, so the countdown resumes from where it stopped.
    /// </summary>
    int timeInt;

    /// <summary>
    /// ChangeFontForRussian swaps Text components between normalFont and russianFont.
    /// currentUsedFont records which one is applied, so a swap runs only when the saved language
    /// and the applied font disagree.
    /// </summary>
    public Font normalFont;
    public Font russianFont;
    public Font currentUsedFont;

    #endregion

    #region properties

    public int TimeInt
    {
        get { return timeInt; }
        set { timeInt = value; }
    }

    #endregion

    #region methods

    void Awake()
    {
        // Stores the current world-2 level under the PlayerPrefs key world2Level and writes it to
        // disk at once.
        PlayerPrefs.SetInt("world2Level", GeneralSettings.world2CurrentLevel);
        PlayerPrefs.Save();
        print("game in level " + GeneralSettings.world2CurrentLevel + ": " + GeneralSettings.world2GameNumberInLevel[GeneralSettings.world2CurrentLevel]);

        startGameTime = 1.25f;

        // init game1
        numberOfHiddenObjects = pointsSum = GeneralSettings.world2PointsSum = 0;
        // The chained assignment clears all four list slots to empty text.
        items.item4text.text = items.item3text.text = items.item2text.text = items.item1text.text = string.Empty;
        timerForWrongAnswers = 0;
        numberOfWrongAnswers = 0;

        //  for bingo
        bingos.bingoStateHash = Animator.StringToHash("Base Layer.Bingo2Animation");

        // init game2
        TimeInt = 30;

        // INIT HIDDEN OBJECT STUFF
        // BUTTON HINT AND HINT STUFF
        hints.hintDisableTime = 1.5f;
        // Idle seconds before the hint button animates. HintBtnInactivity counts this down, and
        // many methods put it back to 10.
        hints.hintInactivityTime = 10.0f;
        // The animator state paths are hashed once, so later Play calls pass ints instead of
        // strings.
        hints.lostCoinsState = Animator.StringToHash("Base Layer.LoseCoins");
        hints.buyCoinsState = Animator.StringToHash("Base Layer.BuyHints");

        // menu	controll
        menuManager.disabledObjects = new GameObject[5];
        // All five menus are registered with the manager and then disabled, so no menu shows until
        // StartGame shows gamePlayMenu.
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

        // In level 2, values 1–6 of world2GameNumberInLevel[2] pick game1–game6. In level 3, only
        // value 1 is mapped, to gameTA. Any other level or number activates nothing. The same
        // mapping is repeated in WaitForAnimation, ResumeGame, BuyCoins and both VideoForCoins
        // methods, so a new game must be added to each of them.
        if (GeneralSettings.world2CurrentLevel == 2)
        {
            switch (GeneralSettings.world2GameNumberInLevel[2])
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

        else if (GeneralSettings.world2CurrentLevel == 3)
        {
            switch (GeneralSettings.world2GameNumberInLevel[3])
            {
                case 1:
                    if (!games.gameTA.activeSelf)
                        games.gameTA.SetActive(true);
                    break;
            }
        }

        // Invoke finds the method by its string name, so renaming StartGame would stop the game
        // from starting. CheckCoinsForHint only enables the hint button, and only when coins
        // suffice.
        Invoke("StartGame", startGameTime);
        CheckCoinsForHint();

        // Swaps the menu music for the gameplay music.
        SoundManager.Instance.BackgroundMenuMusicStop();
        SoundManager.Instance.BackgroundMusicPlay();

        ChangeFontForRussian();
    }

    public void ChangeFontForRussian()
    {
        // Resources.FindObjectsOfTypeAll also returns inactive objects, so Text in hidden menus is
        // switched too. Only Text using the font being replaced is changed, and Text with any
        // other font keeps it.
        if (PlayerPrefs.GetString("choosenLanguage") == "_rus" && currentUsedFont != russianFont)
        {
            currentUsedFont = russianFont;

            var textObjects = Resources.FindObjectsOfTypeAll<Text>();

            foreach (var textObject in textObjects)
            {
                if (textObject.font == normalFont)
                {
                    textObject.font = russianFont;
                }
            }
        }

        // This is the reverse swap for any language other than "_rus". Calling the method again
        // with no language change does nothing, because currentUsedFont already matches.
        if (PlayerPrefs.GetString("choosenLanguage") != "_rus" && currentUsedFont == russianFont)
        {
            currentUsedFont = normalFont;

            var textObjects = Resources.FindObjectsOfTypeAll<Text>();

            foreach (var textObject in textObjects)
            {
                if (textObject.font == russianFont)
                {
                    textObject.font = normalFont;
                }
            }
        }
    }

    void StartGame()
    {
        // Runs once, through Invoke from Awake. Setting the shared startGame flag is what lets
        // Update and the timer loops run.
        menuManager.ShowMenu(menus.gamePlayMenu);
        Variables.startGame = true;
        combos.comboFull.fillAmount = 0;
        combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;

        // The clock fields start at zero. TimeInt keeps the 30 that Awake set.
        playTime = 0;
        seconds = 0;
        minutes = 0;

        if (GeneralSettings.world2CurrentLevel == 2)
        {
            StartCoroutine(Playtimer());
        }
        else if (GeneralSettings.world2CurrentLevel == 3)
        {
            // Level 3 shows a literal 00:30 before the first tick. From then on the countdown
            // writes from TimeInt, so after one second it shows 00:29.
            timeText.text = string.Format("{0:00}:{1:00}", minutes, 30);
            StartCoroutine(CountdownTimer());
        }
    }

    void Update()
    {
        if (Variables.startGame)
        {
            // The hint timers advance only during play.
            HintBtnInactivity();
            DisableHintAfterSeconds();

            if (isWrongAnswer)
                timerForWrongAnswers -= Time.deltaTime;

            // This runs every frame, even with no miss pending, so the wrong-answer count stays at
            // zero outside a 2-second window.
            if (timerForWrongAnswers <= 0)
            {
                timerForWrongAnswers = 0;
                numberOfWrongAnswers = 0;
                isWrongAnswer = false;
            }

            // The penalty is checked after the window reset, so a count whose window lapsed this
            // frame cannot trigger a pause.
            PauseGameOnFiveWrongAnswers();
        }

        // This sits outside the startGame check so Escape still works while paused.
        PauseGameOnBackspace();
    }

    void PauseGameOnBackspace()
    {
        // Escape toggles: during play it pauses, and while paused it resumes. Before StartGame
        // both flags are false, so the key does nothing.
        if (Input.GetKeyUp(KeyCode.Escape))
            if (Variables.startGame)
            {
                PauseGame();
            }
            else if (Variables.pauseOn)
            {
                ResumeGame();
            }
    }

    IEnumerator Playtimer()
    {
        while (Variables.startGame)
        {
            // The wait comes first, so the first update lands after one second. startGame is
            // tested only before each wait, so a tick already waiting still counts once after play
            // stops, unless the coroutine is stopped. Example: playTime 75 gives seconds 15 and
            // minutes 1, shown as 01:15. Minutes wrap modulo 60, so 3600 s shows 00:00.
            yield return new WaitForSeconds(1);
            playTime++;
            seconds = playTime % 60;
            minutes = (playTime / 60) % 60;
            timeText.text = string.Format("{0:00}:{1:00}", minutes, seconds);
        }
    }

    IEnumerator CountdownTimer()
    {
        while (Variables.startGame)
        {
            yield return new WaitForSeconds(1);

            // The clock sound plays on ticks where TimeInt is 5 to 1 before the decrement, which
            // is five ticks in all. Example: TimeInt 6 ticks silently to 00:05, and the next tick
            // plays the clock and shows 00:04.
            if (TimeInt > 0)
            {
                if (TimeInt <= 5 && TimeInt > 0)
                {
                    SoundManager.Instance.ClockPlay();
                }

                TimeInt--;
                seconds = TimeInt % 60;
                minutes = (TimeInt / 60) % 60;
                timeText.text = string.Format("{0:00}:{1:00}", minutes, seconds);
            }
            else
            {
                // At zero, every further second rewrites 00:00 and plays the stop and end sounds.
                // The loop keeps running while startGame is true, because this coroutine never
                // clears the flag.
                timeText.text = string.Format("{0:00}:{1:00}", minutes, TimeInt);
                SoundManager.Instance.ClockPlayStop();
                SoundManager.Instance.ClockEndPlay();
            }
        }
    }

    void HintBtnInactivity()
    {
        // While no hint shows and coins cover a hint, the idle timer counts down. After it passes
        // below zero, the next frame plays the button animation and sound and resets it to 10, so
        // the nudge repeats about every 10 s. While a hint shows or coins are short, the timer is
        // held at 10.
        if (hints.hintInactivityTime >= 0 && hints.hintOn == false && GeneralSettings.coins >= GeneralSettings.coinsForHint)
        {
            hints.hintInactivityTime -= Time.deltaTime;
        }
        else if (hints.hintOn == false && GeneralSettings.coins >= GeneralSettings.coinsForHint)
        {
            hints.buttonHintAnimHolder.animation.Play();
            SoundManager.Instance.SoundHintInactivity();
            hints.hintInactivityTime = 10;
        }
        else if (hints.hintOn || GeneralSettings.coins < GeneralSettings.coinsForHint)
            hints.hintInactivityTime = 10;

    }

    void DisableHintAfterSeconds()
    {
        if (hints.hintOn)
        {
            // A hint stays up for hintDisableTime, 1.5 s, after which every active Hint-tagged
            // object is hidden. Both timers are reset, and the button comes back only if coins
            // still cover another hint.
            hints.hintDisableTime -= Time.deltaTime;

            if (hints.hintDisableTime <= 0)
            {
                // This is always reached with hintOn true, so the toggle sets it to false.
                hints.hintOn = !hints.hintOn;

                GameObject[] hintsArray = null;
                hintsArray = GameObject.FindGameObjectsWithTag("Hint");

                for (int i = 0; i < hintsArray.Length; i++)
                    hintsArray[i].SetActive(false);

                hints.hintInactivityTime = 10;
                hints.hintDisableTime = 1.5f;

                CheckCoinsForHint();
            }
        }
    }

    /// <summary>
    /// PauseGame starts this with the pause menu's Animator. The loop yields at least one frame,
    /// then waits until layer 0's normalized time reaches 1, meaning the current state has played
    /// through once.
    /// </summary>
    public IEnumerator WaitForAnimation(Animator animator)
    {
        // don’t proceed until the animation has finished
        do
        {
            yield return null;
        } while (animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 1.0f);

        // Once the pause animation ends, the running mini-game object is hidden, using the same
        // level mapping as Awake.
        if (GeneralSettings.world2CurrentLevel == 2)
        {
            switch (GeneralSettings.world2GameNumberInLevel[2])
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
        else if (GeneralSettings.world2CurrentLevel == 3)
        {
            switch (GeneralSettings.world2GameNumberInLevel[3])
            {
                case 1:
                    games.gameTA.SetActive(false);
                    break;
            }
        }

        // Stops every coroutine on this component, including a timer still waiting inside
        // WaitForSeconds, so it cannot add a tick after the pause. The combo and any hint are then
        // cleared and the menu music starts.
        StopAllCoroutines();
        ResetCombo();
        DisableHint();

        SoundManager.Instance.BackgroundMusicStop();
        SoundManager.Instance.BackgroundMenuMusicPlay();
        SoundManager.Instance.SoundClickPlay();
    }

    public void PauseGame()
    {
        // Clearing startGame halts Update's game logic and the timer loops. Setting pauseOn lets
        // Escape resume.
        menuManager.ShowMenu(menus.pauseMenu);
        Variables.startGame = false;
        Variables.pauseOn = true;

        StartCoroutine(WaitForAnimation(menus.pauseMenu.GetComponent<Animator>()));

        // The banner stays up during the pause, and ResumeGame hides it.
        BannerAndInterstital.Instance.ShowBanner();
    }

    public void ResumeGame()
    {
        BannerAndInterstital.Instance.HideBanner();
        // The mini-game is shown again at once, but the play flags stay paused until
        // WaitForPauseMenuToClose sees both pause menus inactive.
        menuManager.ShowMenu(menus.gamePlayMenu);

        StopAllCoroutines(); // also ends a timer that a pause shorter than its animation left waiting
        StartCoroutine(WaitForPauseMenuToClose());

        if (GeneralSettings.world2CurrentLevel == 2)
        {
            switch (GeneralSettings.world2GameNumberInLevel[2])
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
        else if (GeneralSettings.world2CurrentLevel == 3)
        {
            switch (GeneralSettings.world2GameNumberInLevel[3])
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

    IEnumerator WaitForPauseMenuToClose()
    {
        // Polls once per frame. If either pause menu stays active, play never resumes.
        do
        {
            yield return null;
        } while (menus.pauseMenu.activeSelf || menus.penaltyPauseMenu.activeSelf);

        // The timer is restarted for the current level. Level 2 continues from playTime and level
        // 3 from TimeInt, since neither is reset here.
        Variables.startGame = true;
        Variables.pauseOn = false;

        if (GeneralSettings.world2CurrentLevel == 2)
        {
            StartCoroutine(Playtimer());
        }
        else if (GeneralSettings.world2CurrentLevel == 3)
        {
            StartCoroutine(CountdownTimer());
        }
    }

    public void ChangeObjectInList(string key, string value)
    {
        // value is compared with the four slot texts in order, using case-sensitive ordinal
        // equality, and only the first match is refilled. If no slot matches, nothing changes and
        // no further collider is enabled.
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

    void SetAndRemoveText(Text itemText, GameObject itemAnimationHolder)
    {
        // The slot shows the label of the next entry. The text is read before EnableCollider
        // removes that entry, so the order of these calls matters. Example: if Moon is first, the
        // slot shows Moon's value, then Object_2's collider is enabled and Moon is removed. With
        // no entries left, the slot empties and plays the disappear animation, and EnableCollider
        // does nothing.
        if (hiddenObjectsDictionary.Count > 0)
        {
            itemText.text = hiddenObjectsDictionary.First().Value;
            itemAnimationHolder.animation.Play("ItemsAnimation");
        }
        else
        {
            itemText.text = string.Empty;
            itemAnimationHolder.animation.Play("ItemsDisapearAnimation");
        }

        EnableCollider();
    }

    public void EnableCollider()
    {
        if (hiddenObjectsDictionary.Count > 0)
        {
            // Maps the first key to a scene object named Object_1 to Object_42. GameObject.Find
            // only finds active objects, so a missing or inactive target gives a null and an
            // exception here. A key not in the list enables nothing.
            switch (hiddenObjectsDictionary.First().Key)
            {
                case "Monkey":
                    GameObject.Find("Object_1").collider2D.enabled = true;
                    break;

                case "Moon":
                    GameObject.Find("Object_2").collider2D.enabled = true;
                    break;

                case "Flying Carpet":
                    GameObject.Find("Object_3").collider2D.enabled = true;
                    break;

                case "Owls":
                    GameObject.Find("Object_4").collider2D.enabled = true;
                    break;

                case "Seagull":
                    GameObject.Find("Object_5").collider2D.enabled = true;
                    break;

                case "Pitcher":
                    GameObject.Find("Object_6").collider2D.enabled = true;
                    break;

                case "Seashell":
                    GameObject.Find("Object_7").collider2D.enabled = true;
                    break;

                case "Cake":
                    GameObject.Find("Object_8").collider2D.enabled = true;
                    break;

                case "Mask":
                    GameObject.Find("Object_9").collider2D.enabled = true;
                    break;

                case "Books":
                    GameObject.Find("Object_10").collider2D.enabled = true;
                    break;

                case "Coins":
                    GameObject.Find("Object_11").collider2D.enabled = true;
                    break;

                case "Hair Brush":
                    GameObject.Find("Object_12").collider2D.enabled = true;
                    break;

                case "Angel":
                    GameObject.Find("Object_13").collider2D.enabled = true;
                    break;

                case "Ladybug":
                    GameObject.Find("Object_14").collider2D.enabled = true;
                    break;

                case "Salt and Pepper":
                    GameObject.Find("Object_15").collider2D.enabled = true;
                    break;

                case "Violin":
                    GameObject.Find("Object_16").collider2D.enabled = true;
                    break;

                case "Grasshopper":
                    GameObject.Find("Object_17").collider2D.enabled = true;
                    break;

                case "Photo Camera":
                    GameObject.Find("Object_18").collider2D.enabled = true;
                    break;

                case "Saxophone":
                    GameObject.Find("Object_19").collider2D.enabled = true;
                    break;

                case "Lamp":
                    GameObject.Find("Object_20").collider2D.enabled = true;
                    break;

                case "Hat":
                    GameObject.Find("Object_21").collider2D.enabled = true;
                    break;

                case "Letter":
                    GameObject.Find("Object_22").collider2D.enabled = true;
                    break;

                case "Present":
                    GameObject.Find("Object_23").collider2D.enabled = true;
                    break;

                case "Shoe":
                    GameObject.Find("Object_24").collider2D.enabled = true;
                    break;

                case "Frog":
                    GameObject.Find("Object_25").collider2D.enabled = true;
                    break;

                case "Snake":
                    GameObject.Find("Object_26").collider2D.enabled = true;
                    break;

                case "Pinecone":
                    GameObject.Find("Object_27").collider2D.enabled = true;
                    break;

                case "Ice Cream":
                    GameObject.Find("Object_28").collider2D.enabled = true;
                    break;

                case "Apples":
                    GameObject.Find("Object_29").collider2D.enabled = true;
                    break;

                case "Locomotive":
                    GameObject.Find("Object_30").collider2D.enabled = true;
                    break;

                case "Buddha":
                    GameObject.Find("Object_31").collider2D.enabled = true;
                    break;

                case "Tulips":
                    GameObject.Find("Object_32").collider2D.enabled = true;
                    break;

                case "Knife":
                    GameObject.Find("Object_33").collider2D.enabled = true;
                    break;

                case "Woodpecker":
                    GameObject.Find("Object_34").collider2D.enabled = true;
                    break;

                case "Globe":
                    GameObject.Find("Object_35").collider2D.enabled = true;
                    break;

                case "Iron":
                    GameObject.Find("Object_36").collider2D.enabled = true;
                    break;

                case "Peaches":
                    GameObject.Find("Object_37").collider2D.enabled = true;
                    break;

                case "Dog":
                    GameObject.Find("Object_38").collider2D.enabled = true;
                    break;

                case "Sunflowers":
                    GameObject.Find("Object_39").collider2D.enabled = true;
                    break;

                case "Cash Register":
                    GameObject.Find("Object_40").collider2D.enabled = true;
                    break;

                case "Lizard":
                    GameObject.Find("Object_41").collider2D.enabled = true;
                    break;

                case "Twine":
                    GameObject.Find("Object_42").collider2D.enabled = true;
                    break;
            }

            // The first entry is removed even when its key matched no case.
            hiddenObjectsDictionary.Remove(hiddenObjectsDictionary.First().Key);
        }
    }

    public void AddScore(int pointsPerObject)
    {
        // The multiplier flags are checked from 2x upward and the first true one wins. Example: 10
        // points with combo3x adds 30. With no flag set, the points are added once.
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
            pointsSum += (1 * pointsPerObject);
        }

        GeneralSettings.world2PointsSum = pointsSum;
    }

    public void FillCombo()
    {
        // Each step refills the bar to 1 and moves the multiplier from none to 2x, 3x, 4x, 5x and
        // then 6x, where it stays. Every step after the first needs fillAmount below 1, which
        // ComboByTime provides by draining it. If the bar is exactly 1 with a flag set, no branch
        // matches. With numberOfHiddenObjects at 0, as Awake leaves it, the multiplier never
        // changes.
        if (numberOfHiddenObjects > 0)
        {
            if (combos.comboFull.fillAmount == 0)
            {
                combos.comboFull.fillAmount = 1;
                combos.combo2x = true;
            }
            else if (combos.comboFull.fillAmount < 1 && combos.combo2x == true)
            {
                combos.comboFull.fillAmount = 1;
                combos.combo2x = false;
                combos.combo3x = true;
            }
            else if (combos.comboFull.fillAmount < 1 && combos.combo3x == true)
            {
                combos.comboFull.fillAmount = 1;
                combos.combo2x = combos.combo3x = false;
                combos.combo4x = true;
            }
            else if (combos.comboFull.fillAmount < 1 && combos.combo4x == true)
            {
                combos.comboFull.fillAmount = 1;
                combos.combo2x = combos.combo3x = combos.combo4x = false;
                combos.combo5x = true;
            }
            else if (combos.comboFull.fillAmount < 1 && combos.combo5x == true)
            {
                combos.comboFull.fillAmount = 1;
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
                combos.combo6x = true;
            }
            else if (combos.comboFull.fillAmount < 1 && combos.combo6x == true)
            {
                combos.comboFull.fillAmount = 1;
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
                combos.combo6x = true;
            }
        }

        // The sound and the idle-timer reset run on every call, whether or not the combo moved.
        SoundManager.Instance.SoundCorrectPlay();
        hints.hintInactivityTime = 10;
    }

    public void ComboByTime()
    {
        // The bar drains by 1/3 per second, so a full bar empties in 3 s; at 60 fps that is about
        // 0.0056 per frame. Image.fillAmount is clamped to 0–1, so it stops at exactly 0. Then all
        // flags clear, and the next FillCombo starts again from 2x.
        if (combos.combo2x)
        {
            combos.comboFull.fillAmount -= (1 / 3.0f) * Time.deltaTime;

            if (combos.comboFull.fillAmount <= 0)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else if (combos.combo3x)
        {
            combos.combo2x = false;
            combos.comboFull.fillAmount -= (1 / 3.0f) * Time.deltaTime;
            if (combos.comboFull.fillAmount <= 0)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else if (combos.combo4x)
        {
            combos.combo2x = combos.combo3x = false;
            combos.comboFull.fillAmount -= (1 / 3.0f) * Time.deltaTime;
            if (combos.comboFull.fillAmount <= 0)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else if (combos.combo5x)
        {
            combos.combo2x = combos.combo3x = combos.combo4x = false;
            combos.comboFull.fillAmount -= (1 / 3.0f) * Time.deltaTime;
            if (combos.comboFull.fillAmount <= 0)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else if (combos.combo6x)
        {
            combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
            combos.comboFull.fillAmount -= (1 / 3.0f) * Time.deltaTime;
            if (combos.comboFull.fillAmount <= 0)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else
        {
            combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
        }
    }

    public void WrongAnswer()
    {
        // Each miss restarts the 2-second window. The >= 0 test follows the assignment of 2, so
        // every miss adds one to the count.
        isWrongAnswer = true;
        timerForWrongAnswers = 2.0f;

        if (timerForWrongAnswers >= 0)
        {
            numberOfWrongAnswers++;
        }

        // The marker goes at the world point under the pointer, at z 20. When the pool returns
        // null, no marker is placed, but the count, sound, combo reset and hint clearing still
        // happen.
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        Vector3 rayPoint = ray.origin;

        GameObject wrongAnswer = WrongAnswerObjectPooler.instance.GetPooledObject();

        if (wrongAnswer != null)
        {
            wrongAnswer.transform.position = new Vector3(rayPoint.x, rayPoint.y, 20);
            wrongAnswer.transform.rotation = transform.rotation;
            wrongAnswer.SetActive(true);
        }

        SoundManager.Instance.SoundWrongPlay();
        ResetCombo();
        DisableHint();
    }

    public void ResetWrongAnswers()
    {
        // Runs only when misses are counted. It clears the window and hides every active marker
        // tagged WrongAnswer.
        if (numberOfWrongAnswers > 0)
        {
            numberOfWrongAnswers = 0;
            timerForWrongAnswers = 0;
            isWrongAnswer = false;

            GameObject[] wrongArray = null;
            wrongArray = GameObject.FindGameObjectsWithTag("WrongAnswer");

            if (wrongArray != null)
            {
                for (int i = 0; i < wrongArray.Length; i++)
                    wrongArray[i].SetActive(false);
            }
            else
            {
                Debug.LogWarning("wrongArray is null: " + wrongArray);
            }
        }
    }

    public void PauseGameOnFiveWrongAnswers()
    {
        // Update checks this every frame. The counters are cleared first so the next frame does
        // not trigger a second penalty.
        if (numberOfWrongAnswers >= 5)
        {
            numberOfWrongAnswers = 0;
            timerForWrongAnswers = 0;
            isWrongAnswer = false;
            // PauseGame sets the pause flags, starts WaitForAnimation and shows the banner. The
            // ordinary pause menu is then swapped for the penalty menu.
            PauseGame();
            if (menus.pauseMenu.activeSelf)
                menus.pauseMenu.SetActive(false);

            menuManager.ShowMenu(menus.penaltyPauseMenu);
            // SendMessage calls the method named Start on that script's GameObject, so it runs
            // again at every penalty, not only on its first frame.
            scripts.penaltyPauseMenuScript.SendMessage("Start");
            
        }
    }

    public void ResetCombo()
    {
        // Clearing every flag and emptying the bar puts the next FillCombo back at 2x.
        combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
        combos.comboFull.fillAmount = 0;
    }

    /// <summary>
    /// With a hint already showing this only resets the combo. Otherwise coins are taken and saved
    /// once the hint appears. If coins are short the coins video menu opens. Using a hint always
    /// costs the combo.
    /// </summary>
    public void Hint()
    {
        if (hints.hintOn == false)
        {
            if (GeneralSettings.coins >= GeneralSettings.coinsForHint)
            {
                // HintTheObject sets hintOn only after it has placed a hint.
                HintTheObject();

                // Only a hint that shows is paid for.
                if (hints.hintOn)
                {
                    // Example: with 25 coins and a cost of 10, the value 15 is stored under the
                    // PlayerPrefs key coins.
                    GeneralSettings.coins -= GeneralSettings.coinsForHint;
                    PlayerPrefs.SetInt("coins", GeneralSettings.coins);
                    PlayerPrefs.Save();

                    // Layer -1 with normalized time 0 restarts the lost-coins animation from the
                    // start, even if it is already playing.
                    hints.lostCoinsAnimator.Play(hints.lostCoinsState, -1, 0f);
                }
            }
            else
            {
                Debug.LogWarning("coins<: ");
                BuyCoins();
            }
        }

        ResetCombo();

        SoundManager.Instance.SoundClickPlay();
    }

    void HintTheObject()
    {
        // Children of the HiddenObjects object are scanned in order, and the first with an enabled
        // Collider2D gets the hint. Several may be enabled at once, one per filled slot. If none
        // is enabled, hintOn stays false and Hint charges nothing.
        GameObject objectsArray = GameObject.Find("HiddenObjects");
        
        if (objectsArray != null)
        {    
            var numberOfChildObjects = objectsArray.transform.childCount;
            for (int i = 0; i < numberOfChildObjects; i++)
            {
                if (objectsArray.transform.GetChild(i).collider2D.enabled == true)
                {
                    GameObject hint = HintObjectPooler.instance.GetPooledObject();

                    if (hint == null)
                    {
                        // An empty pool leaves hintOn false, so the caller takes no coins.
                        return;
                    }
                    hints.hintOn = true;
                    // The hint copies the target's x, y and rotation, at z 20 like the
                    // wrong-answer markers.
                    hint.transform.position = new Vector3(objectsArray.transform.GetChild(i).transform.position.x, objectsArray.transform.GetChild(i).transform.position.y, 20);
                    hint.transform.rotation = objectsArray.transform.GetChild(i).transform.rotation;
                    hint.SetActive(true);
                    
                    // The button is disabled only when the hint is really active in the hierarchy.
                    if(hint.activeInHierarchy)
                        DisableBtnHint();
                    break;
                }
            }
        }
        else
        {
            Debug.LogWarning("hiddenObjects is null: " + objectsArray);
        }
    }

    public void DisableHint()
    {
        // Resets both hint timers and hides every active Hint object. Unlike
        // DisableHintAfterSeconds, it re-enables the button without checking coins.
        hints.hintOn = false;
        hints.hintDisableTime = 1.5f;
        hints.hintInactivityTime = 10;

        GameObject[] hintsArray = null;
        hintsArray = GameObject.FindGameObjectsWithTag("Hint");

        if (hintsArray != null)
        {
            for (int i = 0; i < hintsArray.Length; i++)
                hintsArray[i].SetActive(false);

            EnableBtnHint();
        }
        else
        {
            Debug.LogWarning("hintsArray is null: " + hintsArray);
        }
    }

    void CheckCoinsForHint()
    {
        // This only ever enables the button. It never disables it when coins are short.
        if (GeneralSettings.coins >= GeneralSettings.coinsForHint)
        {
            EnableBtnHint();
        }
    }

    void EnableBtnHint()
    {
        hints.btnHint.interactable = true;
    }

    void DisableBtnHint()
    {
        hints.btnHint.interactable = false;
    }

    /// <summary>
    /// Opens the coins video menu and pauses play by hand, stopping the running timer.
    /// </summary>
    void BuyCoins()
    {
        // A UnityException here is only logged, and the steps after the failing line are skipped.
        try
        {
            menuManager.ShowMenu(menus.videoForCoinsMenu);
            Variables.startGame = false;
            Variables.pauseOn = true;
            StopAllCoroutines(); // ends the running timer now; the answer starts a new one

            // The running mini-game object is hidden while the menu shows, using the same level
            // mapping as Awake.
            if (GeneralSettings.world2CurrentLevel == 2)
            {
                switch (GeneralSettings.world2GameNumberInLevel[2])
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
            else if (GeneralSettings.world2CurrentLevel == 3)
            {
                switch (GeneralSettings.world2GameNumberInLevel[3])
                {
                    case 1:
                        if (games.gameTA.activeSelf)
                            games.gameTA.SetActive(false);
                        break;
                }
            }

            // DisableHint also makes the hint button interactable again.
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

    public void VideoForCoinsYes()
    {
        // The play flags are set right after the video call returns, without waiting on any result
        // here. No coins are added in this method.
        BannerAndInterstital.Instance.WatcUnityAdsVideoForCoins();
        Variables.startGame = true;
        Variables.pauseOn = false;

        if (GeneralSettings.world2CurrentLevel == 2)
        {
            switch (GeneralSettings.world2GameNumberInLevel[2])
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

            // A new timer is needed because BuyCoins stopped the old one. Playtimer continues from
            // the saved playTime.
            StartCoroutine(Playtimer());
        }
        else if (GeneralSettings.world2CurrentLevel == 3)
        {
            switch (GeneralSettings.world2GameNumberInLevel[3])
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

    public void VideoForCoinsNo()
    {
        // This restores play exactly as VideoForCoinsYes does, but without the video call.
        Variables.startGame = true;
        Variables.pauseOn = false;

        if (GeneralSettings.world2CurrentLevel == 2)
        {
            switch (GeneralSettings.world2GameNumberInLevel[2])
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
        else if (GeneralSettings.world2CurrentLevel == 3)
        {
            switch (GeneralSettings.world2GameNumberInLevel[3])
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
    /// 2 Dimensional raycast, take vector3 of position for raycast and return name of the selected object
    /// </summary>
    /// <param name="v"></param>
    /// <returns></returns>
    public string RaycastFunct2D(Vector3 v)
    {
        // A raycast with a zero direction acts as a point test at the touched world position. It
        // hits only enabled colliders, so only objects whose collider is on can be picked. When
        // nothing is hit, an empty string is returned.
        Vector2 rayPos = Camera.main.ScreenToWorldPoint(v);
        RaycastHit2D hit = Physics2D.Raycast(rayPos, Vector2.zero);

        if (hit.collider != null)
        {
            return hit.transform.name;
        }

        return string.Empty;
    }

    #endregion
}
