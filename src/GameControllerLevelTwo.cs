/*
 * Runs one hidden-object round in a Unity scene. Awake resets the scores, hides every menu, turns
 * on the game object picked by GeneralSettings.gameNumberInLevel and schedules StartGame, which
 * shows the play menu, raises Variables.startGame and starts either a clock that counts up or a
 * countdown. The static flags Variables.startGame and Variables.pauseOn gate Update, both timer
 * coroutines and the Escape key, so every pause, coin-offer and resume path sets those flags and
 * then stops or restarts the timers. Found objects flow through hiddenObjectsDictionary:
 * ChangeObjectInList refills the matching item slot from the dictionary's first entry, then
 * EnableCollider turns on that object's 2D collider, so raycasts and the hint search can reach it,
 * and removes the entry. AddScore, FillCombo and ComboByTime share the combo flags and the fill
 * bar, which together set the score multiplier.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Linq;

using UnityEngine;
using UnityEngine.UI;

 public class GameControllerLevelTwo : MonoBehaviour {

    public ScriptsL7 scripts;
    public ItemsL7 items;
    public CombosL7 combos;
    public GamesL7 games;
    public MenusL7 menus;
    public HintL7 hints;
    public BingoL7 bingos;

    // play time
    public MenuManager menuManager;

    /// <summary>
    /// Seconds of play counted up by Playtimer. minutes and seconds below are derived from it, or
    /// from timeInt in countdown mode, only for the clock text.
    /// </summary>
    private int playTime;
    private int minutes;
    private int seconds;
    public Text timeText;

    // items
    private GameObject item1;
    private GameObject item2;
    private GameObject item3;
    private GameObject item4;

    private Text item1text;
    private Text item2text;
    private Text item3text;
    private Text item4text;

    // combos   
    [HideInInspector]
    public int pointsSum;
    /// <summary>
    /// FillCombo raises the multiplier only while this is above zero. Awake resets it, and nothing
    /// in this class raises it again.
    /// </summary>
    [HideInInspector]
    public int numberOfHiddenObjects;

    //dictionary
    [HideInInspector]
    public Dictionary<string, string> hiddenObjectsDictionary;

    // wrong answers
    [HideInInspector]
    public float startGameTime;
    /// <summary>
    /// Seconds left in the window in which another wrong tap still adds to numberOfWrongAnswers.
    /// WrongAnswer sets it to 2 and Update counts it down.
    /// </summary>
    [HideInInspector]
    public float timerForWrongAnswers;
    /// <summary>
    /// True from a wrong tap until the two-second window runs out. Only while it is set does Update
    /// count timerForWrongAnswers down.
    /// </summary>
    private bool isWrongAnswer;
    [HideInInspector]
    public int numberOfWrongAnswers;

    // level 2
    private int timeInt;

    /// <summary>
    /// Seconds left on the countdown. Awake sets it to 30 and CountdownTimer lowers it by one each
    /// second, so a value set from outside changes where the countdown starts or how much time is
    /// left.
    /// </summary>
    public int TimeInt {
        get { return timeInt; }
        set { timeInt = value; }
    }




    /// <summary>
    /// ChangeFontForRussian swaps Text components between these two fonts. currentUsedFont records
    /// which one was applied last, so a repeated call does not scan again.
    /// </summary>
    public Font normalFont, russianFont;
    public Font currentUsedFont;
    /// <summary>
    /// Setup runs in a fixed order: save the level, zero the scores and slots, register and hide
    /// the menus, turn on the selected game, then schedule the start. Update does nothing until
    /// StartGame raises Variables.startGame 1.25 seconds later.
    /// </summary>
    void Awake() {
        print("GeneralSettings.currentLevel: " + GeneralSettings.currentLevel);
        PlayerPrefs.SetInt("level", GeneralSettings.currentLevel);
        PlayerPrefs.Save();
        print("game in level " + GeneralSettings.currentLevel + ": " + GeneralSettings.gameNumberInLevel[GeneralSettings.currentLevel]);
        startGameTime = 1.25f;
        numberOfHiddenObjects = pointsSum = GeneralSettings.pointsSum = 0;
        items.item1text.text = items.item2text.text = items.item3text.text = items.item4text.text = string.Empty;
        numberOfWrongAnswers = 0;

        bingos.bingoStateHash = Animator.StringToHash("Base Layer.Bingo2Animation");

        // Start value of the countdown in seconds. StartGame prints "00:30" as a literal rather
        // than reading this field, so the two must be changed together.
        timeInt = 30;
        hints.hintDisableTime = 1.5f;
        hints.hintInactivityTime = 10f;
        hints.lostCoinsState = Animator.StringToHash("Base Layer.LoseCoins");
        hints.buyCoinsState = Animator.StringToHash("Base Layer.BuyHints");

        // Registers the five menus with menuManager and then hides each one, so the scene opens
        // with no menu showing until StartGame shows the play menu.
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



        // Turns on only the game object for the current game number. Any number without a case
        // leaves every game object as it was.
        if (GeneralSettings.currentLevel == GeneralSettings.LEVEL_TWO) {
            switch (GeneralSettings.gameNumberInLevel[GeneralSettings.LEVEL_TWO]) {
                case 1:
                    if (!games.game1.activeSelf) {
                        games.game1.SetActive(true);
                    }
                    break;


                case 2:
                    if (!games.game2.activeSelf) {
                        games.game2.SetActive(true);
                    }
                    break;


                case 3:
                    if (!games.game3.activeSelf) {
                        games.game3.SetActive(true);
                    }
                    break;


                case 4:
                    if (!games.game4.activeSelf) {
                        games.game4.SetActive(true);
                    }
                    break;


                case 5:
                    if (!games.game5.activeSelf) {
                        games.game5.SetActive(true);
                    }
                    break;


                case 6:
                    if (!games.game6.activeSelf) {
                        games.game6.SetActive(true);
                    }
                    break;
            }
        } else if (GeneralSettings.currentLevel == 2) {
            switch (GeneralSettings.gameNumberInLevel[2]) {
                case 1:
                    if (!games.gameTA.activeSelf) {
                        games.gameTA.SetActive(true);
                    }
                    break;


                default:
                    break;
            }
        }
        // StartGame runs startGameTime (1.25) seconds after Awake. Until then Variables.startGame
        // stays as it was, so hints, timers and the wrong-tap counter do not run.
        Invoke("StartGame", startGameTime);
        // This only enables the hint button when coins suffice. It never disables it, so the
        // button keeps whatever state it had before.
        CheckCoinsForHint();

        SoundManager.Instance.BackgroundMenuMusicStop();
        SoundManager.Instance.BackgroundMusicPlay();

        ChangeFontForRussian();
    }
    /// <summary>
    /// Swaps fonts on every Text from Resources.FindObjectsOfTypeAll, which includes inactive
    /// objects, so hidden menus change too. It is public so it can run again after the language
    /// setting changes, and the currentUsedFont checks make it switch only once in each direction.
    /// </summary>
    public void ChangeFontForRussian() {
        if (PlayerPrefs.GetString("choosenLanguage") == "_rus" && currentUsedFont != russianFont) {
            currentUsedFont = russianFont;
            Text[] texts = Resources.FindObjectsOfTypeAll<Text>();
            foreach (Text txt in texts) {
                // Only texts on the current font are changed, so texts that use any other font are
                // left alone.
                if (txt.font == normalFont) {
                    txt.font = russianFont;
                }
            }
        }
        // Reverses the swap once the saved language is no longer "_rus", but only if the Russian
        // font was applied before.
        if ((PlayerPrefs.GetString("choosenLanguage") != "_rus") && currentUsedFont == russianFont) {
            currentUsedFont = normalFont;
            Text[] texts = Resources.FindObjectsOfTypeAll<Text>();
            foreach (Text txt in texts) {
                if (txt.font == russianFont) {
                    txt.font = normalFont;
                }
            }
        }
    }

    /// <summary>
    /// Enters play: shows the play menu, raises the start flag, empties the combo bar and clears
    /// every multiplier, zeroes the clock fields, then starts the timer that fits the level.
    /// </summary>
    private void StartGame() {
        menuManager.ShowMenu(menus.gamePlayMenu);
        Variables.startGame = true;
        combos.comboFull.fillAmount = 0;
        combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
        playTime = seconds = minutes = 0;

        if (GeneralSettings.currentLevel == GeneralSettings.LEVEL_TWO) {
            StartCoroutine(Playtimer());
        }


        else if (GeneralSettings.currentLevel == 2) {
            // minutes is 0 here after the reset above, so the clock shows "00:30" before the first
            // countdown tick.
            timeText.text = string.Format("{0:00}:{1:00}", minutes, 30);
            StartCoroutine(CountdownTimer());
        }
    }

    /// <summary>
    /// Hint ageing, the wrong-tap window and the penalty check run only during play. The Escape
    /// check runs every frame, so it can also resume from a pause.
    /// </summary>
    void Update() {
        if (Variables.startGame) {
            HintBtnInactivity();
            DisableHintAfterSeconds();
            if (isWrongAnswer) {
                timerForWrongAnswers -= Time.deltaTime;
            }
            // Because this test also holds while no wrong tap is pending (the timer stays at 0),
            // the count is cleared every frame outside a window. Five wrong taps therefore reach
            // the penalty only if each comes less than two seconds after the one before. Example:
            // taps at 0, 1, 2.5, 4 and 5.5 seconds reach 5; a 2.5-second gap resets the count to
            // 0.
            if (timerForWrongAnswers <= 0f) {
                timerForWrongAnswers = 0f;
                numberOfWrongAnswers = 0;
                isWrongAnswer = false;
            }
            // Runs after the window check in the same frame, so a fifth tap that lands just as the
            // window expires has already been cleared and does not trigger the penalty.
            PauseGameOnFiveWrongAnswers();
        }
        PauseGameOnBackspace();
    }

    /// <summary>
    /// Escape toggles pause: during play it pauses, and while paused it resumes. If neither flag is
    /// set, for example during the 1.25-second start delay, the key does nothing.
    /// </summary>
    private void PauseGameOnBackspace() {
        if (Input.GetKeyUp(KeyCode.Escape)) {
            if (Variables.startGame) {
                PauseGame();
            } else if (Variables.pauseOn) {
                ResumeGame();
            }
        }
    }

    /// <summary>
    /// Adds one second to playTime after each one-second wait while play continues. Because the
    /// loop test comes before the wait, a pause that starts during a wait still gets one last tick
    /// unless StopAllCoroutines ends the coroutine first.
    /// </summary>
    IEnumerator Playtimer() {
        while (Variables.startGame) {
            yield return new WaitForSeconds(1f);

            playTime++;
            // Example: playTime 125 gives seconds 5 and minutes 2, shown as "02:05". The minutes
            // wrap back to 00 after an hour.
            seconds = playTime % 60;
            minutes = (playTime / 60) % 60;

            timeText.text = string.Format("{0:00}:{1:00}", minutes, seconds);
        }
    }

    /// <summary>
    /// Counts timeInt down once per second while play continues. Example: 30 becomes 29 and shows
    /// "00:29".
    /// </summary>
    IEnumerator CountdownTimer() {
        while (Variables.startGame) {
            yield return new WaitForSeconds(1f);

            if (timeInt > 0) {
                // The clock sound plays on the ticks that start at 5, 4, 3, 2 and 1, before the
                // decrement, so it covers the last five seconds.
                if (timeInt <= 5 && timeInt > 0) {
                    SoundManager.Instance.ClockPlay();
                }
                timeInt--;
                seconds = timeInt % 60;
                minutes = (timeInt / 60) % 60;
                timeText.text = string.Format("{0:00}:{1:00}", minutes, seconds);
            } else {
                // At zero, minutes is still 0 from the last tick, so this shows "00:00". The loop
                // keeps running while Variables.startGame stays true, so the stop and end sounds
                // are called again every second until something clears the flag.
                timeText.text = string.Format("{0:00}:{1:00}", minutes, timeInt);
                SoundManager.Instance.ClockPlayStop();
                SoundManager.Instance.ClockEndPlay();
            }
        }
    }


    /// <summary>
    /// While no hint is shown and coins cover one, this counts down from 10 seconds. Once it drops
    /// below zero the next frame plays the button animation and sound and restarts the count, so an
    /// idle player gets a nudge about every ten seconds.
    /// </summary>
    private void HintBtnInactivity() {
        if (hints.hintInactivityTime >= 0 && !hints.hintOn && GeneralSettings.coins >= GeneralSettings.coinsForHint) {
            hints.hintInactivityTime -= Time.deltaTime;
        } else if (!hints.hintOn && GeneralSettings.coins >= GeneralSettings.coinsForHint) {
            hints.buttonHintAnimHolder.animation.Play();
            SoundManager.Instance.SoundHintInactivity();
            hints.hintInactivityTime = 10f;
        } else if (hints.hintOn || GeneralSettings.coins < GeneralSettings.coinsForHint) {
            hints.hintInactivityTime = 10f;
        }
    }

    /// <summary>
    /// A shown hint marker lasts hintDisableTime (1.5) seconds. When that runs out, the markers are
    /// hidden, both timers return to their start values and the button is re-enabled if coins still
    /// cover a hint.
    /// </summary>
    private void DisableHintAfterSeconds() {
        if (hints.hintOn) {
            hints.hintDisableTime -= Time.deltaTime;

            if (hints.hintDisableTime <= 0) {
                // Inside the hintOn branch this toggle always clears the flag.
                hints.hintOn = !hints.hintOn;

                // FindGameObjectsWithTag returns only active objects, so this turns off the
                // markers that are showing now.
                GameObject[] hintsArray = GameObject.FindGameObjectsWithTag("Hint");
                for (int i = 0; i < hintsArray.Length; i++) {
                    hintsArray[i].SetActive(false);
                }
                hints.hintInactivityTime = 10f;
                hints.hintDisableTime = 1.5f;

                CheckCoinsForHint();
            }
        }
    }



    //we call this function to wait for the animation to end
    public IEnumerator WaitForAnimation(Animator animator) {
        AnimatorStateInfo stateInfo;

        // Waits frame by frame until layer 0's current state reports normalizedTime of 1 or more,
        // that is, until the state has played through once. Only then is the game hidden and the
        // round's coroutines ended.
        do {
            //wait for a further frame
            yield return null;
            //check if animation is running correctly
            stateInfo = animator.GetCurrentAnimatorStateInfo(0);
        } while (stateInfo.normalizedTime < 1);

        // run this part when the animation is done
        if (GeneralSettings.currentLevel == GeneralSettings.LEVEL_TWO) {
            // Hides the same game object that Awake turned on. ResumeGame turns it back on.
            switch (GeneralSettings.gameNumberInLevel[GeneralSettings.LEVEL_TWO]) {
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
        } else if (GeneralSettings.currentLevel == 2) {
            switch (GeneralSettings.gameNumberInLevel[2]) {
                case 1:
                    games.gameTA.SetActive(false);
                    break;


                default:
                    break;
            }
        }

        // Ends the timer coroutines, so the clock stops once the pause animation has finished.
        StopAllCoroutines();
        ResetCombo();
        DisableHint();

        SoundManager.Instance.BackgroundMusicStop();
        SoundManager.Instance.BackgroundMenuMusicPlay();

        SoundManager.Instance.SoundClickPlay();
    }

    /// <summary>
    /// Lowers Variables.startGame before the coroutine starts, so Update and the timer loops stop
    /// at their next check while the pause menu animates in.
    /// </summary>
    public void PauseGame() {
        menuManager.ShowMenu(menus.pauseMenu);
        Variables.startGame = false;
        Variables.pauseOn = true;

        // Waits on the pause menu's Animator. The game object and the timer stay live until that
        // animation has finished.
        StartCoroutine(WaitForAnimation(menus.pauseMenu.GetComponent<Animator>()));
        BannerAndInterstital.Instance.ShowBanner();
    }

    /// <summary>
    /// Shows the play menu at once, but play itself restarts only when WaitForPauseMenuToClose sees
    /// both pause menus gone.
    /// </summary>
    public void ResumeGame() {
        BannerAndInterstital.Instance.HideBanner();

        menuManager.ShowMenu(menus.gamePlayMenu);
        // The same call also ends a WaitForAnimation that is still pending, which would otherwise
        // hide the game and stop the timer after the resume.
        StopAllCoroutines(); // also ends a timer that a pause shorter than its animation left waiting
        StartCoroutine(WaitForPauseMenuToClose());

        // Turns the current game object back on in case WaitForAnimation had already hidden it.
        if (GeneralSettings.currentLevel == GeneralSettings.LEVEL_TWO) {
            switch (GeneralSettings.gameNumberInLevel[GeneralSettings.LEVEL_TWO]) {
                case 1:
                    if (!games.game1.activeSelf) {
                        games.game1.SetActive(true);
                    }
                    break;


                case 2:
                    if (!games.game2.activeSelf) {
                        games.game2.SetActive(true);
                    }
                    break;


                case 3:
                    if (!games.game3.activeSelf) {
                        games.game3.SetActive(true);
                    }
                    break;


                case 4:
                    if (!games.game4.activeSelf) {
                        games.game4.SetActive(true);
                    }
                    break;


                case 5:
                    if (!games.game5.activeSelf) {
                        games.game5.SetActive(true);
                    }
                    break;


                case 6:
                    if (!games.game6.activeSelf) {
                        games.game6.SetActive(true);
                    }
                    break;
            }
        } else if (GeneralSettings.currentLevel == 2) {
            switch (GeneralSettings.gameNumberInLevel[2]) {
                case 1:
                    if (!games.gameTA.activeSelf) {
                        games.gameTA.SetActive(true);
                    }
                    break;


                default:
                    break;
            }
        }

        SoundManager.Instance.BackgroundMenuMusicStop();
        SoundManager.Instance.BackgroundMusicPlay();

        SoundManager.Instance.SoundClickPlay();
    }

    /// <summary>
    /// Polls once per frame until neither the pause menu nor the penalty menu is active, then
    /// raises the play flags and starts a new timer. Resuming from either menu therefore waits for
    /// whatever deactivates those menus.
    /// </summary>
    IEnumerator WaitForPauseMenuToClose() {
        do {
            //wait for a further frame
            yield return null;
        } while (menus.pauseMenu.activeSelf || menus.penaltyPauseMenu.activeSelf);

        Variables.startGame = true;
        Variables.pauseOn = false;

        // Picks the same timer as StartGame. The countdown resumes from the current timeInt, and
        // the counting-up clock resumes from playTime.
        if (GeneralSettings.currentLevel == GeneralSettings.LEVEL_TWO) {
            StartCoroutine(Playtimer());
        } else if (GeneralSettings.currentLevel == 2) {
            StartCoroutine(CountdownTimer());
        }
    }

    /// <summary>
    /// Finds the first of the four item slots, checked from 1 to 4, whose text equals value, and
    /// refills it. If no slot matches, nothing changes and the dictionary keeps its entries.
    /// </summary>
    public void ChangeObjectInList(string key, string value) {
        if (items.item1text.text.Equals(value)) {
            SetAndRemoveText(items.item1text, items.item1AnimHolder);
        } else if (items.item2text.text.Equals(value)) {
            SetAndRemoveText(items.item2text, items.item2AnimHolder);
        } else if (items.item3text.text.Equals(value)) {
            SetAndRemoveText(items.item3text, items.item3AnimHolder);
        } else if (items.item4text.text.Equals(value)) {
            SetAndRemoveText(items.item4text, items.item4AnimHolder);
        }
    }

    /// <summary>
    /// Refills the slot with the next entry's value and plays the appear animation. When the
    /// dictionary is empty it clears the slot and plays the disappear animation instead.
    /// </summary>
    private void SetAndRemoveText(Text itemText, GameObject itemAnimationHolder) {
        if (hiddenObjectsDictionary.Count > 0) {
            // This reads First() before EnableCollider does, so the slot text and the collider
            // that gets enabled belong to the same entry. Reversing the order would show one
            // object and enable the next.
            itemText.text = hiddenObjectsDictionary.First().Value;
            itemAnimationHolder.animation.Play("ItemsAnimation");
        } else {
            itemText.text = string.Empty;
            itemAnimationHolder.animation.Play("ItemsDisapearAnimation");
        }
        EnableCollider();
    }

    /// <summary>
    /// Enables the 2D collider of the scene object mapped to the first entry's key, then removes
    /// that entry, so each call moves one object from the waiting list into play. The named object
    /// must be active for GameObject.Find to return it.
    /// </summary>
    public void EnableCollider() {
        if (hiddenObjectsDictionary.Count > 0) {
            // Example: for a first key of "Bell", Object_4's collider is enabled and "Bell" is
            // removed. A key that has no case enables nothing, but its entry is still removed
            // below.
            switch (hiddenObjectsDictionary.First().Key) {
                case "Angel":
                    GameObject.Find("Object_1").collider2D.enabled = true;
                    break;
                case "Snake":
                    GameObject.Find("Object_2").collider2D.enabled = true;
                    break;
                case "Anchor":
                    GameObject.Find("Object_3").collider2D.enabled = true;
                    break;
                case "Bell":
                    GameObject.Find("Object_4").collider2D.enabled = true;
                    break;
                case "Dove":
                    GameObject.Find("Object_5").collider2D.enabled = true;
                    break;
                case "Pharaoh":
                    GameObject.Find("Object_6").collider2D.enabled = true;
                    break;
                case "Parrot":
                    GameObject.Find("Object_7").collider2D.enabled = true;
                    break;
                case "Apple":
                    GameObject.Find("Object_8").collider2D.enabled = true;
                    break;
                case "Mace":
                    GameObject.Find("Object_9").collider2D.enabled = true;
                    break;
                case "Car":
                    GameObject.Find("Object_10").collider2D.enabled = true;
                    break;
                case "Glass":
                    GameObject.Find("Object_11").collider2D.enabled = true;
                    break;
                case "Drum":
                    GameObject.Find("Object_12").collider2D.enabled = true;
                    break;
                case "Hand Fan":
                    GameObject.Find("Object_13").collider2D.enabled = true;
                    break;
                case "Ship":
                    GameObject.Find("Object_14").collider2D.enabled = true;
                    break;
                case "Pineapple":
                    GameObject.Find("Object_15").collider2D.enabled = true;
                    break;
                case "Lemons":
                    GameObject.Find("Object_16").collider2D.enabled = true;
                    break;
                case "Wrench":
                    GameObject.Find("Object_17").collider2D.enabled = true;
                    break;
                case "Red Rose":
                    GameObject.Find("Object_18").collider2D.enabled = true;
                    break;
                case "Guitar":
                    GameObject.Find("Object_19").collider2D.enabled = true;
                    break;
                case "Fish":
                    GameObject.Find("Object_20").collider2D.enabled = true;
                    break;
                case "Turtle":
                    GameObject.Find("Object_21").collider2D.enabled = true;
                    break;
                case "Painting Knife":
                    GameObject.Find("Object_22").collider2D.enabled = true;
                    break;
                case "Beer":
                    GameObject.Find("Object_23").collider2D.enabled = true;
                    break;
                case "Greek Statue":
                    GameObject.Find("Object_24").collider2D.enabled = true;
                    break;
                case "Starfish":
                    GameObject.Find("Object_25").collider2D.enabled = true;
                    break;
                case "Helmet":
                    GameObject.Find("Object_26").collider2D.enabled = true;
                    break;
                case "Spider":
                    GameObject.Find("Object_27").collider2D.enabled = true;
                    break;
                case "Babushka Doll":
                    GameObject.Find("Object_28").collider2D.enabled = true;
                    break;
                case "Grapes":
                    GameObject.Find("Object_29").collider2D.enabled = true;
                    break;
                case "Daisy":
                    GameObject.Find("Object_30").collider2D.enabled = true;
                    break;
                case "Ball":
                    GameObject.Find("Object_31").collider2D.enabled = true;
                    break;
                case "Dog":
                    GameObject.Find("Object_32").collider2D.enabled = true;
                    break;
                case "Globe":
                    GameObject.Find("Object_33").collider2D.enabled = true;
                    break;
                case "Ice Cream":
                    GameObject.Find("Object_34").collider2D.enabled = true;
                    break;
                case "Horse":
                    GameObject.Find("Object_35").collider2D.enabled = true;
                    break;
                case "Rabbit":
                    GameObject.Find("Object_36").collider2D.enabled = true;
                    break;
                case "Rat":
                    GameObject.Find("Object_37").collider2D.enabled = true;
                    break;
                case "Lizard":
                    GameObject.Find("Object_38").collider2D.enabled = true;
                    break;
                case "Clock":
                    GameObject.Find("Object_39").collider2D.enabled = true;
                    break;
                case "Salami":
                    GameObject.Find("Object_40").collider2D.enabled = true;
                    break;
                case "Bowling Pin":
                    GameObject.Find("Object_41").collider2D.enabled = true;
                    break;
                case "Letter":
                    GameObject.Find("Object_42").collider2D.enabled = true;
                    break;
            }

            // Removing by the key of First() takes out the same entry that was just handled, so
            // the next call moves on to the following one.
            hiddenObjectsDictionary.Remove(hiddenObjectsDictionary.First().Key);
        }
    }

    /// <summary>
    /// Scales the points by the first set multiplier flag, checked from 2x upward. Example: with
    /// combo3x set, 50 points add 150. The total is also copied to GeneralSettings.pointsSum for
    /// other scenes and menus to read.
    /// </summary>
    public void AddScore(int pointsPerObject) {
        if (combos.combo2x) {
            pointsSum += 2 * pointsPerObject;
        } else if (combos.combo3x) {
            pointsSum += 3 * pointsPerObject;
        } else if (combos.combo4x) {
            pointsSum += 4 * pointsPerObject;
        } else if (combos.combo5x) {
            pointsSum += 5 * pointsPerObject;
        } else if (combos.combo6x) {
            pointsSum += 6 * pointsPerObject;
        } else {
            pointsSum += 1 * pointsPerObject;
        }
        GeneralSettings.pointsSum = pointsSum;
    }

    /// <summary>
    /// Each call refills the bar. An empty bar starts at 2x, and a bar that has partly drained
    /// moves up one step, capped at 6x. If the bar is still exactly full, for example after two
    /// finds in the same frame, the multiplier stays the same. The correct-answer sound plays in
    /// every case.
    /// </summary>
    public void FillCombo() {
        if (numberOfHiddenObjects > 0) {
            // Unity clamps Image.fillAmount to between 0 and 1, so 0 here means the bar has fully
            // drained or was reset.
            if (combos.comboFull.fillAmount == 0) {
                combos.comboFull.fillAmount = 1;
                combos.combo2x = true;
            } else if (combos.comboFull.fillAmount < 1 && combos.combo2x) {
                combos.comboFull.fillAmount = 1;
                combos.combo2x = false;
                combos.combo3x = true;
            } else if (combos.comboFull.fillAmount < 1 && combos.combo3x) {
                combos.comboFull.fillAmount = 1;
                combos.combo2x = combos.combo3x = false;
                combos.combo4x = true;
            } else if (combos.comboFull.fillAmount < 1 && combos.combo4x) {
                combos.comboFull.fillAmount = 1;
                combos.combo2x = combos.combo3x = combos.combo4x = false;
                combos.combo5x = true;
            } else if (combos.comboFull.fillAmount < 1 && combos.combo5x) {
                combos.comboFull.fillAmount = 1;
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
                combos.combo6x = true;
            } else if (combos.comboFull.fillAmount < 1 && combos.combo6x) {
                combos.comboFull.fillAmount = 1;
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
                combos.combo6x = true;
            }
        }
        // Plays even when numberOfHiddenObjects is zero and the combo is left unchanged.
        SoundManager.Instance.SoundCorrectPlay();
    }

    /// <summary>
    /// Drains the bar at one third per second, so a full bar empties in three seconds. A find
    /// within that time raises the multiplier. Example: after 1.5 seconds the bar is at 0.5. When
    /// it reaches zero, every multiplier flag is cleared and scoring returns to 1x.
    /// </summary>
    public void ComboByTime() {
        if (combos.combo2x) {
            // While the bar is above zero, each branch clears the lower flags, so only the highest
            // multiplier stays set.
            combos.comboFull.fillAmount -= 1.0f / 3.0f * Time.deltaTime;
            if (combos.comboFull.fillAmount <= 0f) {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        } else if (combos.combo3x) {
            combos.combo2x = false;
            combos.comboFull.fillAmount -= 1.0f / 3.0f * Time.deltaTime;
            if (combos.comboFull.fillAmount <= 0f) {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        } else if (combos.combo4x) {
            combos.combo2x = combos.combo3x = false;
            combos.comboFull.fillAmount -= 1.0f / 3.0f * Time.deltaTime;
            if (combos.comboFull.fillAmount <= 0) {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        } else if (combos.combo5x) {
            combos.combo2x = combos.combo3x = combos.combo4x = false;
            combos.comboFull.fillAmount -= 1.0f / 3.0f * Time.deltaTime;
            if (combos.comboFull.fillAmount <= 0f) {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        } else if (combos.combo6x) {
            combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
            combos.comboFull.fillAmount -= 1.0f / 3.0f * Time.deltaTime;
            if (combos.comboFull.fillAmount <= 0) {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        } else {
            combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
        }
    }


    /// <summary>
    /// Opens or renews the two-second window and counts the tap, drops a pooled marker where the
    /// pointer is, and then resets the combo and any shown hint.
    /// </summary>
    public void WrongAnswer() {
        isWrongAnswer = true;
        timerForWrongAnswers = 2f;
        if (timerForWrongAnswers >= 0f) {
            numberOfWrongAnswers++;
        }

        // The pointer ray's origin supplies the x and y of the marker, and z is fixed at 20.
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        Vector3 position = ray.origin;

        GameObject wrongAnswerSprite = WrongAnswerObjectPooler.instance.GetPooledObject();
        // With no free pooled sprite no marker shows; the wrong sound, combo reset and hint reset
        // still follow.
        if (wrongAnswerSprite != null) {
            wrongAnswerSprite.transform.position = new Vector3(position.x, position.y, 20);
            wrongAnswerSprite.transform.rotation = transform.rotation;
            wrongAnswerSprite.SetActive(true);
        }
        SoundManager.Instance.SoundWrongPlay();
        ResetCombo();
        DisableHint();
    }

    /// <summary>
    /// Clears the wrong-tap count and window and hides all active "WrongAnswer" markers. It does
    /// nothing while the count is zero.
    /// </summary>
    public void ResetWrongAnswers() {
        if (numberOfWrongAnswers > 0) {
            numberOfWrongAnswers = 0;
            timerForWrongAnswers = 0f;
            isWrongAnswer = false;

            GameObject[] wrongArray = GameObject.FindGameObjectsWithTag("WrongAnswer");
            if (wrongArray != null) {
                for (int i = 0; i < wrongArray.Length; i++) {
                    wrongArray[i].SetActive(false);
                }
            } else {
                Debug.LogWarning("wrongArray is null: " + wrongArray);
            }
        }
    }

    /// <summary>
    /// When five taps have been counted, this clears the counter and pauses. It then swaps the
    /// normal pause menu for the penalty menu, which WaitForPauseMenuToClose also waits on before
    /// play resumes.
    /// </summary>
    public void PauseGameOnFiveWrongAnswers() {
        if (numberOfWrongAnswers >= 5) {
            numberOfWrongAnswers = 0;
            timerForWrongAnswers = 0f;
            isWrongAnswer = false;

            PauseGame();
            // PauseGame has just shown the normal pause menu, so it is hidden here to leave only
            // the penalty menu.
            if (menus.pauseMenu.activeSelf) {
                menus.pauseMenu.SetActive(false);
            }
            menuManager.ShowMenu(menus.penaltyPauseMenu);
            // SendMessage calls Start on the penalty script's GameObject again, so its setup runs
            // anew for every penalty.
            scripts.penaltyPauseMenuScript.SendMessage("Start");
        }
    }

    /// <summary>
    /// Clears every multiplier flag and empties the bar, so the next FillCombo starts again at 2x.
    /// </summary>
    public void ResetCombo() {
        combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
        combos.comboFull.fillAmount = 0f;
    }

    /// <summary>
    /// When no hint is showing, a tap either buys a hint or, with too few coins, opens the coin
    /// offer. Either way the combo is reset.
    /// </summary>
    public void Hint() {
        if (!hints.hintOn) {
            if (GeneralSettings.coins >= GeneralSettings.coinsForHint) {
                HintTheObject();
                // Only a hint that shows is paid for.
                if (hints.hintOn) {
                    GeneralSettings.coins -= GeneralSettings.coinsForHint;
                    PlayerPrefs.SetInt("coins", GeneralSettings.coins);
                    PlayerPrefs.Save();

                    // Plays the lost-coins state from its start on every purchase.
                    hints.lostCoinsAnimator.Play(hints.lostCoinsState, -1, 0f);
                }
            } else {
                Debug.LogWarning("coins<: ");
                BuyCoins();
            }
        }
        ResetCombo();
        SoundManager.Instance.SoundClickPlay();
    }

    // hints
    private void HintTheObject() {
        // Marks the first child of "HiddenObjects" whose collider is enabled, which is the first
        // object EnableCollider has put into play. If no child has an enabled collider, hintOn
        // stays false.
        GameObject hiddenObjects = GameObject.Find("HiddenObjects");
        if (hiddenObjects != null) {
            int childCount = hiddenObjects.transform.childCount;
            for (int i = 0; i < childCount; i++) {
                if (hiddenObjects.transform.GetChild(i).collider2D.enabled) {
                    GameObject hint = HintObjectPooler.instance.GetPooledObject();
                    // With no free pooled marker, hintOn stays false and Hint takes no coins.
                    if (hint == null) {
                        return;
                    }
                    hints.hintOn = true;
                    // The marker takes the object's x and y, but z is fixed at 20, as for the
                    // wrong-tap marker.
                    hint.transform.position = new Vector3(hiddenObjects.transform.GetChild(i).transform.position.x, hiddenObjects.transform.GetChild(i).transform.position.y, 20f);
                    hint.transform.rotation = hiddenObjects.transform.GetChild(i).transform.rotation;
                    hint.SetActive(true);
                    // The button is locked only when the marker is really active, and
                    // DisableHintAfterSeconds unlocks it again.
                    if (hint.activeInHierarchy) {
                        DisableBtnHint();
                    }
                    break;
                }
            }

        } else {
            Debug.LogWarning("hiddenObjects is null: " + hiddenObjects);
        }
    }

    /// <summary>
    /// Clears the hint state and restores both timers to their start values. It re-enables the
    /// button without checking coins, unlike CheckCoinsForHint.
    /// </summary>
    public void DisableHint() {
        hints.hintOn = false;
        hints.hintDisableTime = 1.5f;
        hints.hintInactivityTime = 10f;

        GameObject[] hintsArray = GameObject.FindGameObjectsWithTag("Hint");
        if (hintsArray != null) {
            for (int i = 0; i < hintsArray.Length; i++) {
                hintsArray[i].SetActive(false);
            }
            EnableBtnHint();
        } else {
            Debug.LogWarning("hintsArray is null: " + hintsArray);
        }
    }

    /// <summary>
    /// Only enables the button. A balance that is too low leaves the button as it is.
    /// </summary>
    private void CheckCoinsForHint() {
        if (GeneralSettings.coins >= GeneralSettings.coinsForHint) {
            EnableBtnHint();
        }
    }

    private void EnableBtnHint() {
        hints.btnHint.interactable = true;
    }

    private void DisableBtnHint() {
        hints.btnHint.interactable = false;
    }

    /// <summary>
    /// Pauses the round in order to show the watch-video-for-coins menu: it lowers the play flags,
    /// ends the timers, hides the current game, resets the combo and hint, and switches to menu
    /// music. A UnityException raised along the way is logged and the remaining steps are skipped.
    /// </summary>
    private void BuyCoins() {
        try {
            menuManager.ShowMenu(menus.videoForCoinsMenu);
            Variables.startGame = false;
            Variables.pauseOn = true;
            StopAllCoroutines(); // ends the running timer now; the answer starts a new one

            if (GeneralSettings.currentLevel == GeneralSettings.LEVEL_TWO) {
                switch (GeneralSettings.gameNumberInLevel[GeneralSettings.LEVEL_TWO]) {
                    case 1:
                        if (games.game1.activeSelf) {
                            games.game1.SetActive(false);
                        }
                        break;


                    case 2:
                        if (games.game2.activeSelf) {
                            games.game2.SetActive(false);
                        }
                        break;


                    case 3:
                        if (games.game3.activeSelf) {
                            games.game3.SetActive(false);
                        }
                        break;


                    case 4:
                        if (games.game4.activeSelf) {
                            games.game4.SetActive(false);
                        }
                        break;


                    case 5:
                        if (games.game5.activeSelf) {
                            games.game5.SetActive(false);
                        }
                        break;


                    case 6:
                        if (games.game6.activeSelf) {
                            games.game6.SetActive(false);
                        }
                        break;
                }
            } else if (GeneralSettings.currentLevel == 2) {
                switch (GeneralSettings.gameNumberInLevel[2]) {
                    case 1:
                        if (games.gameTA.activeSelf) {
                            games.gameTA.SetActive(false);
                        }
                        break;


                    default:
                    break;
                }
            }

            ResetCombo();
            DisableHint();

            SoundManager.Instance.BackgroundMusicStop();
            SoundManager.Instance.BackgroundMenuMusicPlay();

            SoundManager.Instance.SoundClickPlay();
        } catch (UnityException ex) {
            Debug.LogError("ex.Message: " + ex.Message);
        }
    }

    /// <summary>
    /// Asks for the reward video and resumes play in the same call, without waiting for the video
    /// to end. It turns the game back on, starts a new timer of the right kind and shows the play
    /// menu.
    /// </summary>
    public void VideoForCoinsYes() {
        BannerAndInterstital.Instance.WatcUnityAdsVideoForCoins();

        // BuyCoins ended every coroutine, so the timer started below is the only one running.
        Variables.startGame = true;
        Variables.pauseOn = false;

        if (GeneralSettings.currentLevel == GeneralSettings.LEVEL_TWO) {
            switch (GeneralSettings.gameNumberInLevel[GeneralSettings.LEVEL_TWO]) {
                case 1:
                    if (!games.game1.activeSelf) {
                        games.game1.SetActive(true);
                    }
                    break;


                case 2:
                    if (!games.game2.activeSelf) {
                        games.game2.SetActive(true);
                    }
                    break;


                case 3:
                    if (!games.game3.activeSelf) {
                        games.game3.SetActive(true);
                    }
                    break;


                case 4:
                    if (!games.game4.activeSelf) {
                        games.game4.SetActive(true);
                    }
                    break;


                case 5:
                    if (!games.game5.activeSelf) {
                        games.game5.SetActive(true);
                    }
                    break;


                case 6:
                    if (!games.game6.activeSelf) {
                        games.game6.SetActive(true);
                    }
                    break;
            }
            StartCoroutine(Playtimer());
        } else if (GeneralSettings.currentLevel == 2) {
            switch (GeneralSettings.gameNumberInLevel[2]) {
                case 1:
                    if (!games.gameTA.activeSelf) {
                        games.gameTA.SetActive(true);
                    }
                    break;


                default:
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
    /// Declining the offer resumes play just as accepting does, but without asking for the video.
    /// </summary>
    public void VideoForCoinsNo() {
        Variables.startGame = true;
        Variables.pauseOn = false;

        if (GeneralSettings.currentLevel == GeneralSettings.LEVEL_TWO) {
            switch (GeneralSettings.gameNumberInLevel[GeneralSettings.LEVEL_TWO]) {
                case 1:
                    if (!games.game1.activeSelf) {
                        games.game1.SetActive(true);
                    }
                    break;


                case 2:
                    if (!games.game2.activeSelf) {
                        games.game2.SetActive(true);
                    }
                    break;


                case 3:
                    if (!games.game3.activeSelf) {
                        games.game3.SetActive(true);
                    }
                    break;


                case 4:
                    if (!games.game4.activeSelf) {
                        games.game4.SetActive(true);
                    }
                    break;


                case 5:
                    if (!games.game5.activeSelf) {
                        games.game5.SetActive(true);
                    }
                    break;


                case 6:
                    if (!games.game6.activeSelf) {
                        games.game6.SetActive(true);
                    }
                    break;
            }
            StartCoroutine(Playtimer());
        } else if (GeneralSettings.currentLevel == 2) {
            switch (GeneralSettings.gameNumberInLevel[2]) {
                case 1:
                    if (!games.gameTA.activeSelf) {
                        games.gameTA.SetActive(true);
                    }
                    break;


                default:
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
    /// Converts a screen position to a world point and returns the name of the object whose 2D
    /// collider contains it, or an empty string when there is none. Only enabled colliders are hit,
    /// so objects that EnableCollider has not reached cannot be tapped.
    /// </summary>
    public string RaycastFunct2D(Vector3 v) {
        Vector2 worldPoint = Camera.main.ScreenToWorldPoint(v);
        // A raycast with zero direction tests only the start point, so it acts as a check of which
        // collider contains that point.
        RaycastHit2D hit2D = Physics2D.Raycast(worldPoint, Vector2.zero);

        if (hit2D.collider != null) {
            return hit2D.transform.name;
        }
        return string.Empty;
    }
}
