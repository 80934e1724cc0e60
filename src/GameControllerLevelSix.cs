/*
 * Runs one round of the world-2 hidden-object level. Awake saves the current world and level,
 * resets score and counters, and hides the menus. It then turns on the game object chosen for the
 * level and schedules StartGame, which starts a count-up timer on level 0 or a countdown on level
 * 1. Update runs hint timing and the wrong-answer window while play is on, and the public methods
 * handle scoring, combos, found objects, wrong taps and paid hints. Pause, resume and the
 * coins-for-video menu share the static flags Variables.startGame and Variables.pauseOn; every
 * path that stops play also ends the timer coroutine, so every path that resumes starts a new one.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class GameControllerLevelSix : MonoBehaviour 
{

    #region Variables
    /// <summary>
    /// Scene references assigned as public fields; Awake reads several of them at once, so one left
    /// unassigned throws a NullReferenceException on first use.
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
    /// Seconds counted up by Playtimer; minutes and seconds are its split for display and are also
    /// reused by CountdownTimer.
    /// </summary>
    private int playTime;
    private int minutes;
    private int seconds;
    public Text timeText;

    private GameObject item1;
    private GameObject item2;
    private GameObject item3;
    private GameObject item4;

    private Text item1text;
    private Text item2text;
    private Text item3text;
    private Text item4text;

    [HideInInspector]
    public int pointsSum;
    [HideInInspector]
    public int numberOfHiddenObjects;
    [HideInInspector]
    public Dictionary<string, string> hiddenObjectsDictionary;

    [HideInInspector]
    public float startGameTime;

    [HideInInspector]
    public float timerForWrongAnswers;
    private bool isWrongAnswer;
    [HideInInspector]
    public int numberOfWrongAnswers;

    /// <summary>
    /// Seconds left on the level-1 countdown. Awake sets it to 30, and resuming does not reset it,
    /// so the countdown goes on from where it stopped.
    /// </summary>
    private int timeInt;

    public Font normalFont;
    public Font russianFont;
    /// <summary>
    /// Tracks which font the Text components use now, so ChangeFontForRussian swaps fonts only when
    /// the language and this value disagree.
    /// </summary>
    public Font currentUsedFont;

    public int TimeInt
    {
        get { return timeInt; }
        set { timeInt = value; }
    }
    #endregion

    // Use this for initialization
    void Awake()
    {
        // Stores the current world and level in PlayerPrefs, and Save writes them to disk right
        // away rather than at quit.
        PlayerPrefs.SetInt("world2Level", GeneralSettings.world2CurrentLevel);
        PlayerPrefs.SetInt("world", GeneralSettings.currentWorld);
        PlayerPrefs.Save();
        // world2GameNumberInLevel is indexed by the current level, so the level must be a valid
        // index into it.
        print("game in level " + GeneralSettings.world2CurrentLevel +": "+ GeneralSettings.world2GameNumberInLevel[GeneralSettings.world2CurrentLevel]);
        startGameTime = 1.25f;
        // The chained assignment sets all three sums to 0.
        numberOfHiddenObjects = pointsSum = GeneralSettings.world2PointsSum= 0;
        items.item1text.text = items.item4text.text = items.item3text.text = items.item2text.text = string.Empty;
        timerForWrongAnswers = 0.0f;
        numberOfWrongAnswers = 0;

        // Hash of the full state path; an Animator state renamed without changing this string no
        // longer matches.
        bingos.bingoStateHash = Animator.StringToHash("Base Layer.Bingo2Animation");

        // Countdown start in seconds. StartGame's first display hard-codes 30 as well, so both
        // values have to change together.
        timeInt = 30;

        //hint
        hints.hintDisableTime = 1.5f;
        // Seconds without a find before the hint button nudges the player. The same 10 and 1.5
        // reappear as literals in HintBtnInactivity, DisableHintAfterSeconds, DisableHint and
        // FillCombo.
        hints.hintInactivityTime = 10.0f;
        hints.lostCoinsState = Animator.StringToHash("Base Layer.LoseCoins");
        hints.buyCoinsState = Animator.StringToHash("Base Layer.BuyHints");

        // Hands menuManager the five menus it manages, then hides each one so that only the game
        // shows until StartGame.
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

        //activate the game chosen for the current level
        #region activate game
        //world2

        if (GeneralSettings.world2CurrentLevel == 0)
        {
            switch (GeneralSettings.world2GameNumberInLevel[0])
            {
                case 1:
                    // game1
                    if (!games.game1.activeSelf)
                    {
                        games.game1.SetActive(true);
                    }
                    break;
                case 2:
                    // game2
                    if (!games.game2.activeSelf)
                    {
                        games.game2.SetActive(true);
                    }
                    break;
                case 3:
                    // game3
                    if (!games.game3.activeSelf)
                    {
                        games.game3.SetActive(true);
                    }
                    break;
                case 4:
                    // game4
                    if (!games.game4.activeSelf)
                    {
                        games.game4.SetActive(true);
                    }
                    break;
                case 5:
                    // game5
                    if (!games.game5.activeSelf)
                    {
                        games.game5.SetActive(true);
                    }
                    break;
                case 6:
                    // game6
                    if (!games.game6.activeSelf)
                    {
                        games.game6.SetActive(true);
                    }
                    break;
            }
        }
        else if (GeneralSettings.world2CurrentLevel == 1)
        {
            switch (GeneralSettings.world2GameNumberInLevel[1])
            {
                case 1:
                    // gameTA
                    if(!games.gameTA.activeSelf)
                    {
                        games.gameTA.SetActive(true);
                    }
                    break;
                
            }
        }
        #endregion

        //Start the game
        Invoke("StartGame", startGameTime);
        //check coins
        CheckCoinsForHint();
        SoundManager.Instance.BackgroundMenuMusicStop();
        SoundManager.Instance.BackgroundMusicPlay();

        ChangeFontForRussian();
    }


    /// <summary>
    /// When the saved language is "_rus" and the Russian font is not yet in use, every Text using
    /// normalFont switches to russianFont, and the second branch reverses this.
    /// Resources.FindObjectsOfTypeAll also returns inactive objects, so hidden menus switch too.
    /// Text using any other font is left alone, and if currentUsedFont starts as neither font, the
    /// second branch never runs.
    /// </summary>
    public void ChangeFontForRussian()
    {
        if (PlayerPrefs.GetString("choosenLanguage") == "_rus" && currentUsedFont!= russianFont)
        {
            currentUsedFont = russianFont;
            Text[] texts = Resources.FindObjectsOfTypeAll<Text>();

            foreach (Text text in texts)
            {

                if (text.font == normalFont)
                {
                    text.font = russianFont;
                }
            }
        }
        if(PlayerPrefs.GetString("choosenLanguage") != "_rus" && currentUsedFont == russianFont)
        {
            currentUsedFont = normalFont;
            Text[] texts = Resources.FindObjectsOfTypeAll<Text>();

            foreach (Text text in texts)
            {
                if (text.font == russianFont)
                {
                    text.font = normalFont;
                }
            }
        }
    }

    /// <summary>
    /// Shows the play menu, sets the play flag and clears the combo before a timer starts, so the
    /// first find begins at the 2x step.
    /// </summary>
    private void StartGame()
    {
        menuManager.ShowMenu(menus.gamePlayMenu);
        Variables.startGame = true;
        combos.comboFull.fillAmount = 0.00f;
        combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;

        playTime = 0;
        seconds = 0;
        minutes = 0;

        // Level 0 counts up from 0; level 1 shows "00:30" and counts down from timeInt; any other
        // level shows and runs no timer.
        if(GeneralSettings.world2CurrentLevel == 0)
        {  
            StartCoroutine(Playtimer());
        }
        else if (GeneralSettings.world2CurrentLevel == 1)
        {
            timeText.text = string.Format("{0:00}:{1:00}", minutes, 30);
            StartCoroutine(CountdownTimer());
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Hint timing and the wrong-answer window advance only during play; the Escape check below
        // runs regardless, so it can also resume from a pause.
        if (Variables.startGame)
        {
            HintBtnInactivity();
            DisableHintAfterSeconds();

            // The window shrinks only after a wrong tap. Once it reaches zero it is clamped to 0
            // and the count is cleared, so wrong taps more than 2 s apart never add up.
            if (isWrongAnswer)
            {
                timerForWrongAnswers -= Time.deltaTime;
            }

            if (timerForWrongAnswers <= 0.00f)
            {
                timerForWrongAnswers = 0.00f;
                numberOfWrongAnswers = 0;
                isWrongAnswer = false;
            }

            // Checked every frame of play, so the penalty pause starts on the frame the fifth
            // wrong tap lands.
            PauseGameOnFiveWrongAnswers();

        }
        PauseGameOnBackspace();
    }

    private void PauseGameOnBackspace()
    {
        // Escape, which is also the Android back button in Unity, pauses during play and resumes
        // while paused. Before StartGame sets the flag, neither branch runs.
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

    /// <summary>
    /// Adds one second after each wait. For example, playTime 75 gives seconds 15 and minutes 1,
    /// which shows "01:15". Minutes wrap at 60, so 3600 s shows "00:00". The loop ends on its next
    /// check after startGame turns false.
    /// </summary>
    IEnumerator Playtimer()
    {
        while (Variables.startGame)
        {
            yield return new WaitForSeconds(1.0f);
            playTime += 1;
            seconds = playTime % 60;
            minutes = (playTime / 60) % 60;
            timeText.text = string.Format("{0:00}:{1:00}", minutes, seconds);
        }
    }

    /// <summary>
    /// Each second, with time left, plays the clock tick at 5 s or less, subtracts one and redraws;
    /// timeInt 5 ticks, becomes 4 and shows "00:04". At 0, the else branch shows the zero time,
    /// stops the tick and plays the end sound, and it runs again every second while startGame stays
    /// true.
    /// </summary>
    IEnumerator CountdownTimer()
    {
        while (Variables.startGame)
        {
            yield return new WaitForSeconds(1.0f);
            if (timeInt > 0)
            {
                if(timeInt<=5 && timeInt > 0)
                {
                    SoundManager.Instance.ClockPlay();
                }
                timeInt -= 1;
                seconds = timeInt % 60;
                minutes = (timeInt / 60) % 60;
                timeText.text = string.Format("{0:00}:{1:00}", minutes, seconds);
            }
            else
            {
                timeText.text = string.Format("{0:00}:{1:00}", minutes, timeInt);
                SoundManager.Instance.ClockPlayStop();
                SoundManager.Instance.ClockEndPlay();
            }
      }
    }

    /// <summary>
    /// While no hint shows and the player can pay for one, the 10 s counter drains. Once it drops
    /// below 0, the button animation and sound play and the counter restarts at 10. While a hint
    /// shows, or coins are short, the counter is held at 10. FillCombo also resets it, so each find
    /// restarts the wait.
    /// </summary>
    private void HintBtnInactivity()
    {
        if(hints.hintInactivityTime >= 0 && hints.hintOn == false  && GeneralSettings.coins>=GeneralSettings.coinsForHint)
        {
            hints.hintInactivityTime -= Time.deltaTime;
        }
        else if (hints.hintOn == false && GeneralSettings.coins >= GeneralSettings.coinsForHint)
        {
            // animation is the legacy Animation component, so the holder needs one or this throws.
            hints.buttonHintAnimHolder.animation.Play();
            SoundManager.Instance.SoundHintInactivity();
            hints.hintInactivityTime = 10.00f;
        }
        else if(hints.hintOn == true || GeneralSettings.coins<GeneralSettings.coinsForHint)
        {
            hints.hintInactivityTime = 10.00f;
        }
    }

    /// <summary>
    /// After a hint has shown for 1.5 s, it clears hintOn, hides every active object tagged "Hint"
    /// and resets both timers. Unlike DisableHint, it turns the button back on only through
    /// CheckCoinsForHint, so with too few coins the button stays off.
    /// </summary>
    private void DisableHintAfterSeconds() {

        if (hints.hintOn)
        {
                hints.hintDisableTime -= Time.deltaTime;
                if (hints.hintDisableTime <= 0.00f)
                {
                    hints.hintOn = !hints.hintOn;
                    GameObject[] hintArray = GameObject.FindGameObjectsWithTag("Hint");
                    for (int i = 0; i < hintArray.Length; i++)
                    {
                        hintArray[i].SetActive(false);
                    }
                    hints.hintInactivityTime = 10.00f;
                    hints.hintDisableTime = 1.5f;
                    CheckCoinsForHint();
                }
        }
    }

   /// <summary>
   /// Polls once per frame until layer 0's current state has played through once (normalizedTime
   /// 1). The do-while waits at least one frame first, so it reads the newly shown menu's state. It
   /// then hides the current game and stops all coroutines. The rest of this method still runs
   /// after StopAllCoroutines because no yield follows.
   /// </summary>
   public IEnumerator WaitForAnimation (Animator animator)
    {
        do
        {
            yield return null;
        } while (animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 1.0f);

        if (GeneralSettings.world2CurrentLevel == 0)
        {
            switch (GeneralSettings.world2GameNumberInLevel[0])
            {
                case 1:
                    // game1
                    games.game1.SetActive(false);
                    break;
                case 2:
                    // game2
                    games.game2.SetActive(false);
                    break;
                case 3:
                    // game3
                    games.game3.SetActive(false);
                    break;
                case 4:
                    // game4
                    games.game4.SetActive(false);
                    break;
                case 5:
                    // game5
                    games.game5.SetActive(false);
                    break;
                case 6:
                    // game6
                    games.game6.SetActive(false);
                    break;
            }
        }
        else if (GeneralSettings.world2CurrentLevel == 1)
        {
          switch(GeneralSettings.world2GameNumberInLevel[1])
            {
                case 1:
                    // gameTA
                    games.gameTA.SetActive(false);
                    break;
            }
        }

        StopAllCoroutines();
        ResetCombo();
        DisableHint();
        SoundManager.Instance.BackgroundMusicStop();
        SoundManager.Instance.BackgroundMenuMusicPlay();
        SoundManager.Instance.SoundClickPlay();
    }

    /// <summary>
    /// PauseGame and the timers share the play flag: once it is false, the running timer exits on
    /// its next check. WaitForAnimation then hides the game after the pause menu's animation.
    /// </summary>
    public void PauseGame()
    {
        menuManager.ShowMenu(menus.pauseMenu);
        Variables.startGame = false;
        Variables.pauseOn = true;
        StartCoroutine(WaitForAnimation(menus.pauseMenu.GetComponent<Animator>()));
        BannerAndInterstital.Instance.ShowBanner();
    }

    /// <summary>
    /// Shows the play menu at once, but play only restarts when WaitForPauseMenuToClose sees both
    /// pause menus closed. The game object is turned back on here, before that.
    /// </summary>
    public void ResumeGame()
    {
        BannerAndInterstital.Instance.HideBanner();
        menuManager.ShowMenu(menus.gamePlayMenu);
        StopAllCoroutines(); // also ends a timer that a pause shorter than its animation left waiting
        StartCoroutine(WaitForPauseMenuToClose());

        if (GeneralSettings.world2CurrentLevel == 0)
        {
            switch (GeneralSettings.world2GameNumberInLevel[0])
            {
                case 1:
                    // game1
                    if (!games.game1.activeSelf)
                    {
                        games.game1.SetActive(true);
                    }
                    break;
                case 2:
                    // game2
                    if (!games.game2.activeSelf)
                    {
                        games.game2.SetActive(true);
                    }
                    break;
                case 3:
                    // game3
                    if (!games.game3.activeSelf)
                    {
                        games.game3.SetActive(true);
                    }
                    break;
                case 4:
                    // game4
                    if (!games.game4.activeSelf)
                    {
                        games.game4.SetActive(true);
                    }
                    break;
                case 5:
                    // game5
                    if (!games.game5.activeSelf)
                    {
                        games.game5.SetActive(true);
                    }
                    break;
                case 6:
                    // game6
                    if (!games.game6.activeSelf)
                    {
                        games.game6.SetActive(true);
                    }
                    break;
            }
        }
        else if (GeneralSettings.world2CurrentLevel == 1)
        {
            switch(GeneralSettings.world2GameNumberInLevel[1])
            {
                case 1:
                    // gameTA
                    if(!games.gameTA.activeSelf)
                    {
                        games.gameTA.SetActive(true);
                    }
                    break;
            }
        }
        SoundManager.Instance.BackgroundMenuMusicStop();
        SoundManager.Instance.BackgroundMusicPlay();
        SoundManager.Instance.SoundClickPlay();
    }

    /// <summary>
    /// Polls every frame, so play stays paused for as long as either the normal or the penalty
    /// pause menu is still active.
    /// </summary>
    private IEnumerator WaitForPauseMenuToClose()
    {
        do
        {
            yield return null;
        } while (menus.pauseMenu.activeSelf || menus.penaltyPauseMenu.activeSelf); 

        Variables.startGame = true;
        Variables.pauseOn = false;
        // Starts a fresh timer coroutine because pausing ended the old one: the timers exit when
        // startGame goes false, and WaitForAnimation and ResumeGame call StopAllCoroutines.
        if (GeneralSettings.world2CurrentLevel == 0)
        {
            StartCoroutine(Playtimer());
        }
        else if (GeneralSettings.world2CurrentLevel == 1)
        {
            StartCoroutine(CountdownTimer());
        }
    }
    /// <summary>
    /// Finds the first of the four slots whose text equals value and refreshes only that one. If no
    /// slot matches, nothing changes and no further collider turns on.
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
    /// Reads the next name before EnableCollider removes its key, so the slot text and the collider
    /// belong to the same entry. With "Swan" first, the slot shows its value, Object_2's collider
    /// turns on and "Swan" is removed, so the next call moves to the following entry. On an empty
    /// dictionary, the slot clears and plays its disappear animation.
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
            itemText.text = string.Empty;
            itemAnimationHolder.animation.Play("ItemsDisapearAnimation");
        }
        EnableCollider();
    }

    /// <summary>
    /// Turns on the collider of the scene object for the next key, which makes that object tappable
    /// and lets HintTheObject and RaycastFunct2D find it. Keys must match these strings exactly; an
    /// unmatched key is still removed without enabling anything. GameObject.Find only finds active
    /// objects and returns null otherwise.
    /// </summary>
    public void EnableCollider()
    {
        if(hiddenObjectsDictionary.Count > 0)
        {
            string key = hiddenObjectsDictionary.First().Key;

            switch (key)
            {
                case "Angel":
                    GameObject.Find("Object_1").collider2D.enabled = true;
                    break;
                case "Swan":
                    GameObject.Find("Object_2").collider2D.enabled = true;
                    break;
                case "Balloon":
                    GameObject.Find("Object_3").collider2D.enabled = true;
                    break;
                case "White Umbrella":
                    GameObject.Find("Object_4").collider2D.enabled = true;
                    break;
                case "Baby Stroller":
                    GameObject.Find("Object_5").collider2D.enabled = true;
                    break;
                case "Pineapple":
                    GameObject.Find("Object_6").collider2D.enabled = true;
                    break;
                case "Clown":
                    GameObject.Find("Object_7").collider2D.enabled = true;
                    break;
                case "Globe":
                    GameObject.Find("Object_8").collider2D.enabled = true;
                    break;
                case "Watering Can":
                    GameObject.Find("Object_9").collider2D.enabled = true;
                    break;
                case "Ducks":
                    GameObject.Find("Object_10").collider2D.enabled = true;
                    break;
                case "Moth":
                    GameObject.Find("Object_11").collider2D.enabled = true;
                    break;
                case "Raven":
                    GameObject.Find("Object_12").collider2D.enabled = true;
                    break;
                case "Rabbit":
                    GameObject.Find("Object_13").collider2D.enabled = true;
                    break;
                case "Pitcher":
                    GameObject.Find("Object_14").collider2D.enabled = true;
                    break;
                case "Teddy Bear":
                    GameObject.Find("Object_15").collider2D.enabled = true;
                    break;
                case "Hand Fan":
                    GameObject.Find("Object_16").collider2D.enabled = true;
                    break;
                case "Daisies":
                    GameObject.Find("Object_17").collider2D.enabled = true;
                    break;
                case "Strawberries":
                    GameObject.Find("Object_18").collider2D.enabled = true;
                    break;
                case "Ballet Shoes":
                    GameObject.Find("Object_19").collider2D.enabled = true;
                    break;
                case "Orange":
                    GameObject.Find("Object_20").collider2D.enabled = true;
                    break;
                case "Pearl":
                    GameObject.Find("Object_21").collider2D.enabled = true;
                    break;
                case "Present":
                    GameObject.Find("Object_22").collider2D.enabled = true;
                    break;
                case "Roses":
                    GameObject.Find("Object_23").collider2D.enabled = true;
                    break;
                case "Roller Skates":
                    GameObject.Find("Object_24").collider2D.enabled = true;
                    break;
                case "Treasure Chest":
                    GameObject.Find("Object_25").collider2D.enabled = true;
                    break;
                case "Mushrooms":
                    GameObject.Find("Object_26").collider2D.enabled = true;
                    break;
                case "Bell":
                    GameObject.Find("Object_27").collider2D.enabled = true;
                    break;
                case "Spyglass":
                    GameObject.Find("Object_28").collider2D.enabled = true;
                    break;
                case "Coins":
                    GameObject.Find("Object_29").collider2D.enabled = true;
                    break;
                case "Croissant":
                    GameObject.Find("Object_30").collider2D.enabled = true;
                    break;
                case "Train":
                    GameObject.Find("Object_31").collider2D.enabled = true;
                    break;
                case "Broom":
                    GameObject.Find("Object_32").collider2D.enabled = true;
                    break;
                case "Cat":
                    GameObject.Find("Object_33").collider2D.enabled = true;
                    break;
                case "Perfume":
                    GameObject.Find("Object_34").collider2D.enabled = true;
                    break;
                case "Lion":
                    GameObject.Find("Object_35").collider2D.enabled = true;
                    break;
                case "Black Umbrella":
                    GameObject.Find("Object_36").collider2D.enabled = true;
                    break;
                case "Horse":
                    GameObject.Find("Object_37").collider2D.enabled = true;
                    break;
                case "Humburger":
                    GameObject.Find("Object_38").collider2D.enabled = true;
                    break;
                case "Keys":
                    GameObject.Find("Object_39").collider2D.enabled = true;
                    break;
                case "Accordion":
                    GameObject.Find("Object_40").collider2D.enabled = true;
                    break;
                case "Books":
                    GameObject.Find("Object_41").collider2D.enabled = true;
                    break;
                case "Firelock":
                    GameObject.Find("Object_42").collider2D.enabled = true;
                    break;
            }
            // Removed after its collider is on, so each key is handed out exactly once.
            hiddenObjectsDictionary.Remove(key);
        }
    }

    /// <summary>
    /// The multiplier comes from the first set flag, checked from 2x up to 6x; with none set it is
    /// 1. For example, 10 points at combo4x adds 40. FillCombo clears the lower flags when it
    /// raises one, so normally at most one flag is set.
    /// </summary>
    public void AddScore(int pointsPerObject)
    {

        if (combos.combo2x == true)
        {
            pointsSum += 2 * pointsPerObject;
        }
        else if (combos.combo3x == true)
        {
            pointsSum += 3 * pointsPerObject;
        }
        else if (combos.combo4x == true)
        {
            pointsSum += 4 * pointsPerObject;
        }
        else if (combos.combo5x == true)
        {
            pointsSum += 5 * pointsPerObject;

        }
        else if (combos.combo6x == true)
        {
            pointsSum += 6 * pointsPerObject;

        }
        else
        {
            pointsSum += 1 * pointsPerObject;
        }
        GeneralSettings.world2PointsSum = pointsSum;

    }

    /// <summary>
    /// Each find refills the bar and moves up one step. An empty bar goes to 2x, and a partly
    /// drained bar moves 2x to 3x and so on up to 6x, where it stays. A find 1 s after reaching 2x
    /// sees about 0.667 and goes to 3x. A call while the bar is still exactly 1 matches no branch
    /// and changes nothing. The sound and the hint reset run in every case.
    /// </summary>
    public void FillCombo()
    {
        if (numberOfHiddenObjects > 0)
        {
            if (combos.comboFull.fillAmount == 0.00f)
            {
                combos.comboFull.fillAmount = 1.00f;
                combos.combo2x = true;
            }
            else if (combos.comboFull.fillAmount < 1.00f && combos.combo2x == true)
            {
                combos.comboFull.fillAmount = 1.00f;
                combos.combo2x = false;
                combos.combo3x = true;
            }
            else if (combos.comboFull.fillAmount < 1.00f && combos.combo3x == true)
            {
                combos.comboFull.fillAmount = 1.00f;
                combos.combo2x = combos.combo3x = false;
                combos.combo4x = true;
            }
            else if (combos.comboFull.fillAmount < 1.00f && combos.combo4x == true)
            {
                combos.comboFull.fillAmount = 1.00f;
                combos.combo2x = combos.combo3x = combos.combo4x = false;
                combos.combo5x = true;
            }
            else if (combos.comboFull.fillAmount < 1.00f && combos.combo5x == true)
            {
                combos.comboFull.fillAmount = 1.00f;
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
                combos.combo6x = true;
            }
            else if (combos.comboFull.fillAmount < 1.00f && combos.combo6x == true)
            {
                combos.comboFull.fillAmount = 1.00f;
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
                combos.combo6x = true;
            }
        }
        SoundManager.Instance.SoundCorrectPlay();

        hints.hintInactivityTime = 10.00f;
    }

    /// <summary>
    /// Drains the bar by one third per second of Time.deltaTime, so a full bar empties in 3 s, and
    /// the rate holds only if this is called once per frame. Image.fillAmount is clamped to 0..1,
    /// so the bar lands on exactly 0, all flags clear, and the next FillCombo starts again at 2x.
    /// </summary>
    public void ComboByTime()
    {

        if (combos.combo2x == true)
        {
            combos.comboFull.fillAmount -= ((1.00f - 0.00f) / 3.00f) * Time.deltaTime;
            if (combos.comboFull.fillAmount <= 0.00f)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else if (combos.combo3x == true)
        {
            combos.combo2x = false;
            combos.comboFull.fillAmount -= ((1.00f - 0.00f) / 3.00f) * Time.deltaTime;
            if (combos.comboFull.fillAmount <= 0.00f)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else if (combos.combo4x == true)
        {
            combos.combo2x = combos.combo3x = false;
            combos.comboFull.fillAmount -= ((1.00f - 0.00f) / 3.00f) * Time.deltaTime;
            if (combos.comboFull.fillAmount <= 0.00f)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else if (combos.combo5x == true)
        {
            combos.combo2x = combos.combo3x = combos.combo4x = false;
            combos.comboFull.fillAmount -= ((1.00f - 0.00f) / 3.00f) * Time.deltaTime;
            if (combos.comboFull.fillAmount <= 0.00f)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else if (combos.combo6x == true)
        {
            combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
            combos.comboFull.fillAmount -= ((1.00f - 0.00f) / 3.00f) * Time.deltaTime;
            if (combos.comboFull.fillAmount <= 0.00f)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else
        {
            combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
        }
    }

    /// <summary>
    /// Opens a new 2 s window and counts the tap, so five taps each within 2 s of the last trigger
    /// the penalty pause. The marker goes at the world x and y under the cursor, with z set to 20.
    /// Any wrong tap also ends the combo and any shown hint.
    /// </summary>
    public void WrongAnswer()
    {
        isWrongAnswer = true;
        timerForWrongAnswers = 2.0f;
        if (timerForWrongAnswers >= 0.0f)
        {
            numberOfWrongAnswers++;
        }
        
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        Vector3 mousePos = ray.origin;
        GameObject wrongAnswer = WrongAnswerObjectPooler.instance.GetPooledObject();
        // If the pool has nothing free, no marker shows; the sound, the combo reset and the hint
        // reset still follow.
        if (wrongAnswer != null)
        {
            wrongAnswer.transform.position = new Vector3(mousePos.x, mousePos.y, 20.00f);
            wrongAnswer.transform.rotation = transform.rotation;
            wrongAnswer.SetActive(true);
        }
        SoundManager.Instance.SoundWrongPlay();
        ResetCombo();
        DisableHint();
    }

    /// <summary>
    /// Does nothing while the count is 0. Otherwise it clears the count and the window and hides
    /// every active object tagged "WrongAnswer".
    /// </summary>
    public void ResetWrongAnswers()
    {
        if (numberOfWrongAnswers > 0)
        {
            numberOfWrongAnswers = 0;
            timerForWrongAnswers = 0.0f;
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
    /// Clears the counters first, so play resumes with a fresh count. It pauses as usual, then
    /// swaps the pause menu for the penalty menu and reruns that menu script's Start through
    /// SendMessage. WaitForPauseMenuToClose also waits on this menu.
    /// </summary>
    public void PauseGameOnFiveWrongAnswers()
    {
        if (numberOfWrongAnswers >= 5)
        {
            numberOfWrongAnswers = 0;
            timerForWrongAnswers = 0.0f;
            isWrongAnswer = false;

            PauseGame();
            if (menus.pauseMenu.activeSelf)
            {
                menus.pauseMenu.SetActive(false);
            }
            menuManager.ShowMenu(menus.penaltyPauseMenu);
            scripts.penaltyPauseMenuScript.SendMessage("Start");
        }
    }

    /// <summary>
    /// Clears every multiplier flag and empties the bar; the next FillCombo then takes the
    /// empty-bar branch and starts at 2x.
    /// </summary>
    public void ResetCombo()
    {
        combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
        combos.comboFull.fillAmount = 0.00f;
    }

    /// <summary>
    /// The coins are taken and saved once the hint is shown. Not having enough coins opens the
    /// video-for-coins menu. The combo resets in both cases.
    /// </summary>
    public void Hint() {
        // Pressing while a hint already shows only resets the combo and plays the click.
        if (hints.hintOn == false)
        {
            if (GeneralSettings.coins >= GeneralSettings.coinsForHint)
            {
                HintTheObject();
                // Only a hint that shows is paid for.
                if (hints.hintOn)
                {
                    GeneralSettings.coins -= GeneralSettings.coinsForHint;
                    PlayerPrefs.SetInt("coins", GeneralSettings.coins);

        
                    PlayerPrefs.Save();
                    // Restarts the lost-coins animation from its start on whichever layer holds
                    // that state.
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

    /// <summary>
    /// Scans the children of "HiddenObjects" in order and marks the first one whose collider is
    /// enabled. The marker sits at that child's x and y with z at 20. If no child has an enabled
    /// collider, hintOn stays false. The button is turned off until DisableHint or
    /// CheckCoinsForHint turns it back on.
    /// </summary>
    private void HintTheObject()
    {
        GameObject parentHiddenObjects = GameObject.Find("HiddenObjects");
        if (parentHiddenObjects != null)
        {
            int childCount = parentHiddenObjects.transform.childCount;
            for (int i = 0; i < childCount; i++)
            {
                if (parentHiddenObjects.transform.GetChild(i).collider2D.enabled == true)
                {
                    GameObject hintObj = HintObjectPooler.instance.GetPooledObject();
                    // An empty pool returns before hintOn is set, so Hint takes no coins.
                    if (hintObj == null) return;
                    hints.hintOn = true;

                    hintObj.transform.position = new Vector3(parentHiddenObjects.transform.GetChild(i).transform.position.x, parentHiddenObjects.transform.GetChild(i).transform.position.y, 20.00f);
                    hintObj.transform.rotation = parentHiddenObjects.transform.GetChild(i).transform.rotation;
                    hintObj.SetActive(true);
                    //to prevent duplicate hints when spam button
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
            Debug.LogWarning("hiddenObjects is null: " + parentHiddenObjects);
        }
    }
    /// <summary>
    /// Ends a hint at once rather than after 1.5 s. It resets both timers, hides every active
    /// "Hint" marker and turns the button back on whatever the coins, unlike
    /// DisableHintAfterSeconds.
    /// </summary>
    public void DisableHint()
    {
        hints.hintOn = false;
        hints.hintDisableTime = 1.5f;
        hints.hintInactivityTime = 10.00f;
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
    /// Turns the button on only when coins are enough; it never turns it off.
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
    /// Pauses through startGame and pauseOn and stops the running timer; VideoForCoinsYes/No
    /// start new ones.
    /// </summary>
    private void BuyCoins()
    {
       
        try
        {
            menuManager.ShowMenu(menus.videoForCoinsMenu);
            Variables.startGame = false;
            Variables.pauseOn = true;
            StopAllCoroutines(); // ends the running timer now; the answer starts a new one


            // Hides the current game behind the video menu; VideoForCoinsYes and VideoForCoinsNo
            // turn it back on.
            if (GeneralSettings.world2CurrentLevel == 0)
            {
                switch (GeneralSettings.world2GameNumberInLevel[0])
                {
                    case 1:
                        // game1
                        if (games.game1.activeSelf)
                        {
                            games.game1.SetActive(false);
                        }
                        break;
                    case 2:
                        // game2
                        if (games.game2.activeSelf)
                        {
                            games.game2.SetActive(false);
                        }
                        break;
                    case 3:
                        // game3
                        if (games.game3.activeSelf)
                        {
                            games.game3.SetActive(false);
                        }
                        break;
                    case 4:
                        // game4
                        if (games.game4.activeSelf)
                        {
                            games.game4.SetActive(false);
                        }
                        break;
                    case 5:
                        // game5
                        if (games.game5.activeSelf)
                        {
                            games.game5.SetActive(false);
                        }
                        break;
                    case 6:
                        // game6
                        if (games.game6.activeSelf)
                        {
                            games.game6.SetActive(false);
                        }
                        break;
                }
            }
            else if (GeneralSettings.world2CurrentLevel == 1)
            {
                switch(GeneralSettings.world2GameNumberInLevel[1])
                {
                    case 1:
                        // gameTA
                        if(games.gameTA.activeSelf)
                        {
                            games.gameTA.SetActive(false);
                        }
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
    /// Sets the flags and restarts the timer right after the ad call returns. The countdown resumes
    /// from the current timeInt rather than from 30.
    /// </summary>
    public void VideoForCoinsYes()
    {
        BannerAndInterstital.Instance.WatcUnityAdsVideoForCoins();
        Variables.startGame = true;
        Variables.pauseOn = false;

        if (GeneralSettings.world2CurrentLevel == 0)
        {
            switch (GeneralSettings.world2GameNumberInLevel[0])
            {
                case 1:
                    // game1
                    if (!games.game1.activeSelf)
                    {
                        games.game1.SetActive(true);
                    }
                    break;
                case 2:
                    // game2
                    if (!games.game2.activeSelf)
                    {
                        games.game2.SetActive(true);
                    }
                    break;
                case 3:
                    // game3
                    if (!games.game3.activeSelf)
                    {
                        games.game3.SetActive(true);
                    }
                    break;
                case 4:
                    // game4
                    if (!games.game4.activeSelf)
                    {
                        games.game4.SetActive(true);
                    }
                    break;
                case 5:
                    // game5
                    if (!games.game5.activeSelf)
                    {
                        games.game5.SetActive(true);
                    }
                    break;
                case 6:
                    // game6
                    if (!games.game6.activeSelf)
                    {
                        games.game6.SetActive(true);
                    }
                    break;
            }
            StartCoroutine(Playtimer());
        }
        else if (GeneralSettings.world2CurrentLevel == 1)
        {
            switch(GeneralSettings.world2GameNumberInLevel[1])
            {
                case 1:
                    // gameTA
                    if(!games.gameTA.activeSelf)
                    {
                        games.gameTA.SetActive(true);
                    }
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
    /// Same return to play as VideoForCoinsYes, without the ad call.
    /// </summary>
    public void VideoForCoinsNo()
    {
        Variables.startGame = true;
        Variables.pauseOn = false;

        if (GeneralSettings.world2CurrentLevel == 0)
        {
            switch (GeneralSettings.world2GameNumberInLevel[0])
            {
                case 1:
                    // game1
                    if (!games.game1.activeSelf)
                    {
                        games.game1.SetActive(true);
                    }
                    break;
                case 2:
                    // game2
                    if (!games.game2.activeSelf)
                    {
                        games.game2.SetActive(true);
                    }
                    break;
                case 3:
                    // game3
                    if (!games.game3.activeSelf)
                    {
                        games.game3.SetActive(true);
                    }
                    break;
                case 4:
                    // game4
                    if (!games.game4.activeSelf)
                    {
                        games.game4.SetActive(true);
                    }
                    break;
                case 5:
                    // game5
                    if (!games.game5.activeSelf)
                    {
                        games.game5.SetActive(true);
                    }
                    break;
                case 6:
                    // game6
                    if (!games.game6.activeSelf)
                    {
                        games.game6.SetActive(true);
                    }
                    break;
            }
            StartCoroutine(Playtimer());
        }
        else if (GeneralSettings.world2CurrentLevel == 1)
        {
           switch(GeneralSettings.world2GameNumberInLevel[1])
            {
                case 1:
                    // gameTA
                    if(!games.gameTA.activeSelf)
                    {
                        games.gameTA.SetActive(true);
                    }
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
    /// Converts the screen point to world space and casts a zero-length 2D ray, which hits a
    /// collider containing that point. Only enabled colliders are hit, so an object whose collider
    /// EnableCollider has not turned on gives its name only if nothing else is hit there. It
    /// returns the hit object's name, or an empty string on a miss.
    /// </summary>
    public string RaycastFunct2D(Vector3 v)
    {
        Vector2 worldPoint = Camera.main.ScreenToWorldPoint(v);

        RaycastHit2D hit = Physics2D.Raycast(worldPoint, Vector2.zero);
        if (hit.collider != null)
        {
            return hit.transform.name;
        }
        return string.Empty;
    }

}
