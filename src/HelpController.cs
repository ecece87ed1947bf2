/*
 * Drives a level's tutorial as a sequence of HelpElement steps taken from HelpElements. Each step
 * is activated with this controller; when it ends it calls NextElement to start the next, until
 * the list runs out and the controller destroys itself. The static activate flag is set in Awake
 * and cleared on end, skip or destroy, and tells the timer and the skip button a tutorial is
 * running. Steps push their click-blocking and job settings here, and the static queries return
 * them only while active.
 */
using UnityEngine;

public class HelpController : MonoBehaviour {

    #region Inspector.

    [SerializeField] public HelpArrow[] arrow;

    [SerializeField] public bool showClickToStartOnSkip = true;
    [SerializeField] public bool showRentOnSkip = false;
    [SerializeField] public bool showMailOnSkip = false;
    [SerializeField] public bool skipShowClickToStartOnSkip = false;
    
    /// <summary>
    /// Index of the next step to activate; the current step is idElement - 1.
    /// </summary>
    int idElement;

    MGUIButton clickOnlyInButton;
    MGUIButton skipHelp;

    [SerializeField] public AudioClip fxClip;

    #endregion

    #region Values.

    HelpElement[] elements;

    bool blockClickOnJob;
    bool clickOnJob;
    Job job;

    Jobs waitingClickOnJobs;

    public static HelpController _this;

    #endregion


    void Awake() {
        _this = this;
        activate = true;
    }

    void OnDestroy() {
        _this = null;
        activate = false;
    }

	void Start () {
        // Starts hidden; steps with showGUI turn the object back on.
        Show = false;
        if ( HelpElements._this != null ) {
            elements = HelpElements._this.elements;
            NextElement();
        }
    }

    void SkipHelp( MGUIButton b ) {
        if ( activate ) {
            // Only the step in progress, at idElement - 1, is deactivated.
            if ( idElement - 1 >= 0 )
                elements[ idElement - 1 ].Deactivate();
            // Each skip option is applied independently; when both click-to-start flags are set,
            // the start is skipped and then the prompt is shown again.
            if ( showRentOnSkip )
                ControllerRent._this.ActivateRent();
            if ( showMailOnSkip ) {
                ControllerJobMail.HelpModeOff();
            }
            if ( skipShowClickToStartOnSkip ) {
                GUILevelTimer.SkipClickToStart();
            }
            if ( showClickToStartOnSkip ) {
                GUILevelTimer.ActivateClickToStart();
            }
            UICharactersGame._this.HideAll();
            activate = false;
            Destroy( gameObject );
        }
    }

    bool cursorOnSkipBut;

    public static void CursorOnSkipBut( bool f ) {
        _this.cursorOnSkipBut = f;
    }

    public static bool GetCurrsorOnSkipBut { 
        get { return _this.cursorOnSkipBut; }
    }

    public static void Skip() {
        // No button is involved, so null is passed as the button.
        _this.SkipHelp( null );
    }

    public bool Show {
        set {
            gameObject.SetActive( value );
        }
    }


    public void ArrowsHide() {
        for ( int c = 0; c < arrow.Length; c++ ) {
            arrow[c].Show = false;
        }
    }

    public bool BlockClickOnJob {
        get { return blockClickOnJob; }
        set { blockClickOnJob = value; }
    }

    public void SetJob( Job j ) {
        job = j;
    }

    public bool SetClickOnJob {
        set { clickOnJob = value; }
    }

    public void NextElement() {
        if ( idElement < elements.Length ) {
            // The index advances before Activate runs. A step that ends during its own Activate
            // therefore re-enters NextElement with the next index, chaining through steps.
            elements[idElement++].Activate( this );
        } else {
            // Past the last step the skip button is hidden and the controller ends the tutorial.
            HelpSkipBut.Hide();
            activate = false;
            Destroy( gameObject );
        }
    }

    /// <summary>
    /// Sets the next index, which lets a step jump. For example, gotoElementId 5 sets 4, so
    /// NextElement activates elements[4].
    /// </summary>
    public int SetIdElement {
        set { idElement = value; }
    }

    public HelpElement GetElement {
        get {
            if ( activate && idElement < elements.Length ) {
                // Returns the step after the current one, since idElement was already advanced;
                // null while the last step is active.
                return elements[ idElement ];
            }
            return null;
        }
    }

    public void PlayFX() {
        Sound.Play( fxClip );
    }


    /// <summary>
    /// Shared across instances so other code can query it without a reference.
    /// </summary>
    static bool activate = false;
    public static bool Activate() {
        return activate;
    }

    public static bool IsBlockClickOnJob() {
        // Reports blocking only while a tutorial runs and the current step asked for it.
        if ( _this != null && activate ) {
            if ( _this.blockClickOnJob ) {
                return true;
            }
        }
        return false;
    }

    public static Job ClickOnJob() {
        // Gives the step's job only when that step enabled clickOnJob.
        if ( _this != null && activate ) {
            if ( _this.clickOnJob ) {
                return _this.job;
            }
        }
        return null;
    }

    /// <summary>
    /// Reads Jobs.None and ignores writes when no controller exists.
    /// </summary>
    public static Jobs WaitingClickOnJobs {
        get {
            if ( _this != null ) {
                return _this.waitingClickOnJobs; 
            }
            return Jobs.None;
        }
        set {
            if ( _this != null ) {
                _this.waitingClickOnJobs = value;
            }
        }
    }

}
