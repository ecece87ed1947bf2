/*
 * Runs the level countdown in two stages: a green stage of 70% of the level's time, then a red
 * stage of the remaining 30%, each with its own fill bar. Counting runs only when the level has a
 * timer, no-time mode is off, the player has clicked to start or the start was skipped, and no
 * help is active. When green runs out the music changes and red begins; when red runs out the
 * timer stops and the time-over panel loads. Static members read and steer the single instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUILevelTimer : MonoBehaviour {

    #region Const.

    const float PROCENT_TIMER_TO_RED = 0.7f;

    #endregion

    #region Inspector.

    [SerializeField] public Image lineGreen;
    [SerializeField] public Image lineRed;
    [SerializeField] public GameObject panel;

    #endregion

    #region Values.

    /// <summary>
    /// clickToStart means the start has been taken. activateClickToStart means the prompt is
    /// waiting for input. timerTOClickToStart counts the wait.
    /// </summary>
    bool clickToStart;
    bool activateClickToStart;
    float timerTOClickToStart;

    bool isGameModeNoTime;
    [SerializeField] public GameObject uiFonClickToStart;

    [SerializeField] public Text textTime;

    public bool goTimer = true; 
    #endregion


    void Awake() {
        _this = this;
    }

    void OnDestroy() {
        _this = null;
    }

    void Start() {
        // Read once here; a missing key counts as no-time mode. IsGameModeNoTime returns this
        // cached value.
        isGameModeNoTime = Profile.GetBool( Profile.Keys.GameModeNoTime, true);
        if ( !clickToStart ) {
            uiFonClickToStart.GetComponentInChildren<Text>().text = Localization.GetText( "CLICK-TO-START" );
        }
        textTime.text = Localization.GetText( "TIME" );
        // Example: a level time of 100 s gives a green stage of 70 s and a red stage of 30 s, and
        // the countdown starts at 70.
        maxTimer = BalanceLevel._this.timer * PROCENT_TIMER_TO_RED;
        maxTimerRed = BalanceLevel._this.timer - maxTimer;
        timer = maxTimer;
        // The timer runs only when the level has one and no-time mode is off; in no-time mode the
        // panel is hidden.
        goTimer = BalanceLevel._this.isTimer;
        if (goTimer)
            goTimer = !Profile.GetBool(Profile.Keys.GameModeNoTime, true);
        panel.SetActive(goTimer);
        // Without an active tutorial the click-to-start prompt appears now. Otherwise it is
        // hidden, and a help step or skipping brings it up later.
        if ( !HelpController.Activate() ) {
            ActivateClickToStart();
        } else {
            uiFonClickToStart.SetActive( false );
        }
    }

	void Update () {
        if (activateClickToStart)
        {
            if (!clickToStart)
            {
                // Gives 0.2 s before any key counts. The counter is never reset, so a later
                // ActivateClickToStart gets no new wait.
                if ((timerTOClickToStart += Time.deltaTime) >= 0.2f)
                {
                    if (ControllerInput.AnyKey)
                    {
                        // Clearing input and pending job pushes keeps the starting click from also
                        // acting on the game.
                        ControllerInput.Clear();
                        JobController._this.ClearPushing();
                        clickToStart = true;
                        uiFonClickToStart.SetActive(false);
                    }
                }
            }
        }


        if (BalanceLevel._this.isTimer)
        {
            // Counts only while running, started, free of help and with time left.
            if (goTimer)
                if (clickToStart)
                    if (!HelpController.Activate())
                        if (timer > 0f)
                        {
                            // fullTimer adds up running time across both stages, for
                            // GetFullTimeEnd.
                            timer -= Time.deltaTime;
                            fullTimer += Time.deltaTime;
                            // Clamped to 0 so the fill never goes negative and the end check below
                            // fires once.
                            if (timer <= 0f) timer = 0f;
                            if (!redZone)
                                lineGreen.fillAmount = timer / maxTimer;
                            else
                                lineRed.fillAmount = timer / maxTimerRed;

                            // The first zero moves to the red stage; a zero during red ends the
                            // level.
                            if (timer <= 0f)
                            {
                                if (!redZone) LevelRedTime();
                                else EndLevelTime();
                            }

                        }

        }
	}

    void EndLevelTime() {
        goTimer = false;
        ControllerMusic.GameOver();
        UIPanelLoader.LoadPanel( UIPanels.TimeOver );
    }

    void LevelRedTime() {
        ControllerMusic.TimeOver();
        redZone = true;
        lineRed.color = Color.red;
        // Restarts the countdown at the red length, e.g. 30 s for a 100 s level.
        timer = maxTimerRed;
    }

    float timer;
    float fullTimer;
    float maxTimer;
    float maxTimerRed;
    bool redZone;

    static GUILevelTimer _this;
    /// <summary>
    /// Returns a neutral value when no timer instance exists.
    /// </summary>
    public static bool GetRedZone() {
        if ( _this != null ) {
            return _this.redZone;
        }
        return false;
    }

    public static float GetTimer() {
        if ( _this != null ) {
            return _this.timer;
        }
        return 0f;
    }

    /// <summary>
    /// Elapsed running time as a fraction of the level time, e.g. 35 s of 100 s gives 0.35.
    /// </summary>
    public static float GetFullTimeEnd() {
        if ( _this != null ) {
            return _this.fullTimer / BalanceLevel._this.timer;
        }
        return 0f;
    }

    public static void StopTimer() {
        if ( _this != null ) {
            _this.goTimer = false;
        }
    }

    /// <summary>
    /// These static members and the two below them need a live instance.
    /// </summary>
    public static bool ClickToStart {
        get { return _this.clickToStart; }
    }

    public static bool IsGameModeNoTime {
        get { return _this.isGameModeNoTime; }
    }

    public static void ActivateClickToStart() {
        // Clears input first so presses made before the prompt don't count.
        ControllerInput.Clear();
        _this.activateClickToStart = true;
        _this.uiFonClickToStart.SetActive( true );
    }

    public static void SkipClickToStart() {
        // Marks the start as taken without input and hides the prompt.
        _this.clickToStart = true;
        _this.uiFonClickToStart.SetActive( false );
    }

}
