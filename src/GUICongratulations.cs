/*
 * Runs the end-of-level congratulations panel. Activate loads the panel, reads the no-time mode
 * flag and starts a two-second delay, after which Update shows the panel through the Show setter.
 * Showing loads target scores into numberTo, and Update eases the displayed counters toward them
 * each frame, skipping slots 2 and 3 in easy mode. Outside easy mode, if the level timer never
 * reached its red zone, a star shrinks from double size to scale 4, then triggers a shock bump of
 * the panel, plus fireworks. The button hides the panel and loads the next level scene.
 */
using UnityEngine;

public class GUICongratulations : MonoBehaviour {

    #region Const.

    const float TIMER_TO_SHOW = 2f;

    #endregion

    #region Inspector.

    [SerializeField] public MGUIButton button;
    [SerializeField] public MGUINumberCollectionLine[] numbers;

    [SerializeField] public Renderer[] text;

    [SerializeField] public Renderer[] rendersHideOnEasy;

    [SerializeField] public Renderer[] renders;
    [SerializeField] public Renderer renderIsRecord;

    [SerializeField] public AudioClip clipShock;

    [SerializeField] public GameObject fxConfit;

    public bool pauseShowing;
    public float pauzeShowingTimer;

    [SerializeField] public Transform starTransform;
    [SerializeField] public Renderer starRender;
    [SerializeField] public GameObject prefFxFireworksOnScreen;

    #endregion

    #region Values.

    Vector3 starStartSizePan;
    bool starShow;
    bool shock;

    bool easyMode;
    bool activate;
    float[] numberTo;
	float[] numberTic;
    GameObject confit;
    int oldScore;
    #endregion

    Transform _transform;

    /// <summary>
    /// The arrays are created before Show = false because the setter's clear step writes into them.
    /// </summary>
    void Start () {
        ControllerRent._this.FinishedLevel();
        _transform = transform;
        // Centres the panel on x while reusing its world y and z as local values.
        _transform.localPosition = new Vector3( 0f, transform.position.y, transform.position.z );
        numberTo = new float[ 6 ];
        numberTic = new float[ 6 ];
        button.eventPushOnButton += Click;
        Show = false;
        // Stores the panel's own scale, not the star's, as the resting size the shock eases back
        // to.
        starStartSizePan = _transform.localScale;
        // The star starts at double size and Update shrinks it to x = 4. For example, a scale of 3
        // doubles to 6 and reaches 4 after about 0.13 s at 15 per second. If the doubled x is 4 or
        // less, the shrink and the shock never run.
        starTransform.localScale = starTransform.localScale * 2f;
        starRender.enabled = false;
        // oldScore is read before SaveDataLevel, so Show's record check compares against the score
        // stored before this save.
        oldScore = Scores.GetScoresOnLevel( Scenes.GetNomberLevel() );
        Scenes.SaveDataLevel();
    }

    void Click( MGUIButton b ) {
        Show = false;
        Scenes.NextLevelScene();
    }

	void Update () {
        if ( pauseShowing ) {
            // Counts down the delay set in Activate; the panel then shows once and pauseShowing is
            // cleared.
            if ( (pauzeShowingTimer -= Time.deltaTime) <= 0f ) {
                Show = true;
                pauseShowing = false;
            }
        }
        if ( activate ) {
            for ( int c = 0; c < numberTo.Length; c++ ) {
                // In easy mode, slots 2 and 3 (FastGame and FreeTime) stay cleared.
                if ( easyMode && ( c >= 2 && c <= 3 ) ) continue;

                if ( numberTic[c] < numberTo[c] ) {
                    // Each frame closes about 3·deltaTime of the remaining gap. At 60 fps that is
                    // 5%, so going from 0 toward 100 the counter shows 5, then about 10, and so
                    // on. Rounding reaches the target once the gap is under 0.5.
                    numberTic[c] = Mathf.Lerp( numberTic[c], numberTo[c], 3f * Time.deltaTime );
                    numbers[c].SetNumber( Mathf.RoundToInt( numberTic[c] ) );
                }
            }
            if ( starShow ) {
                if ( starTransform.localScale.x > 4f ) {
                    float add = 15f * Time.deltaTime;
                    starTransform.localScale -= new Vector3( add, add, add );
                    // Shock fires only on the frame the scale crosses 4, since the outer check
                    // fails from then on.
                    if ( starTransform.localScale.x <= 4f ) {
                        Shock();
                    }
                }
                if ( shock ) {
                    // Shock has shrunk the panel by 0.1; this eases it back to starStartSizePan at
                    // rate 2.
                    _transform.localScale = Vector3.Lerp( _transform.localScale, starStartSizePan, 2f * Time.deltaTime );
                }
            }
        }
	}

    void Shock() {
        Sound.Play( clipShock );
        shock = true;
        _transform.localScale = starStartSizePan - new Vector3( 0.1f, 0.1f, 0.1f ); 
    }

    /// <summary>
    /// Single switch for the whole panel. True loads the score targets, enables renderers, the
    /// button and the collider, and spawns confetti. False zeroes the targets, clears the counters
    /// and destroys the confetti.
    /// </summary>
    bool Show {
        set {
            activate = value;
            if ( value ) {
                ScanScores();
            } else {
                CleraScores();
            }
            button.BlockButton = !value;

            foreach ( Renderer r in renders ) {
                r.enabled = value;
            }
            if ( !value ) {
                foreach ( MGUINumberCollectionLine n in numbers ) {
                    n.Clear();
                }
            } else {
                // Every counter shows 1 until Update's easing overwrites it; this overrides the 0
                // that ScanScores just wrote.
                foreach ( MGUINumberCollectionLine n in numbers ) {
                    n.SetNumber( 1 );
                }
            }
            // Both texts are hidden first, then exactly one is enabled when shown: text[0] in easy
            // mode or in the red zone, text[1] otherwise.
            text[0].enabled = text[1].enabled = false;
            if ( value && easyMode ) {
                EasyMode();
                text[0].enabled = value;
            }
            if ( value && !easyMode ) {
                // Finishing before the red zone shows text[1], the star and on-screen fireworks;
                // in the red zone the star stays hidden.
                text[ GUILevelTimer.GetRedZone() ? 0 : 1 ].enabled = value;
                if ( !GUILevelTimer.GetRedZone() ) {
                    starRender.enabled = true;
                    starShow = true;
                    Instantiate( prefFxFireworksOnScreen );
                } else {
                    starRender.enabled = false;
                }
            }
            renderIsRecord.enabled = false;
            // The record badge depends on the score read in Start, before SaveDataLevel ran.
            if ( value && Scores.IsLevelRecord( oldScore ) ) {
                renderIsRecord.enabled = true;
            }

            if ( value ) {
                // A new confetti object is created on each show. The hide in Start finds confit
                // null and skips the destroy.
                confit = Instantiate( fxConfit );
            } else if ( confit != null ) {
                Destroy( confit );
            }
            GetComponent<Collider>().enabled = value;
        }
    }

    /// <summary>
    /// Zeroes both targets and ticks, so the next show eases every counter up from 0.
    /// </summary>
    void CleraScores() {
        for ( int c = 0; c < numberTo.Length; c++ ) {
            numberTo[ c ] = 0f;
            numberTic[ c ] = 0f;
        }

    }

    /// <summary>
    /// Fixed slot order: 0 Level, 1 FreeGoods, 2 FastGame, 3 FreeTime, 4 the level calculation (the
    /// no-time variant in easy mode), and 5 Global.
    /// </summary>
    void ScanScores() {
        numberTo[ 0 ] = Scores.GetScores( ScoresType.Level );
        numberTo[ 1 ] = Scores.GetScores( ScoresType.FreeGoods );
        numberTo[ 2 ] = Scores.GetScores( ScoresType.FastGame );
        numberTo[ 3 ] = Scores.GetScores( ScoresType.FreeTime );

        if ( !easyMode ) {
            numberTo[ 4 ] = Scores.GetScores( ScoresType.NewCalcLevel );
        } else {
            numberTo[ 4 ] = Scores.GetScores( ScoresType.NewCalcLevelNoTime );
        }

        numberTo[ 5 ] = Scores.GetScores( ScoresType.Global );

        // Right after a show the tick values are still 0, so this writes 0 to each counter.
        for ( int c = 0; c < numberTo.Length; c++ ) {
            numbers[ c ].SetNumber( Mathf.RoundToInt( numberTic[ c ] ) );
        }
    }

    void EasyMode() {
        foreach ( Renderer r in rendersHideOnEasy ) {
            r.enabled = false;
        }
        // Runs after Show has set every counter to 1, so slots 2 and 3 end up cleared.
        numbers[2].Clear();
        numbers[3].Clear();
    }

    /// <summary>
    /// Static entry point. It loads the panel, sets easyMode from the profile (true when the key is
    /// missing) and arms the delay; the panel appears after TIMER_TO_SHOW seconds.
    /// </summary>
    public static void Activate() {
        // создать событие завершение уровня.
        GUICongratulations c = UIPanelLoader.LoadPanel( UIPanels.Congratulations ).GetComponent<GUICongratulations>();
        c.easyMode = Profile.GetBool( Profile.Keys.GameModeNoTime, true );

        c.pauseShowing = true;
        c.pauzeShowingTimer = TIMER_TO_SHOW;
        ControllerMusic.Win();
    }

}
