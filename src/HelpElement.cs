/*
 * One tutorial step, configured in fields. Activate pushes the step's settings into the
 * controller, shows faces, dialog and arrows, changes the click-to-start state, and may end the
 * step at once. While active, Update checks its end conditions on each unpaused frame: a pause
 * timeout, a Next click, a job status, a goods amount, a free worker or a train at the semaphore.
 * Any of them calls EndHelpElement, which deactivates the step and asks the controller for the
 * next. A step can jump by setting the controller's next index, and a bonus-waiting step picks its
 * jump from saved first-show flags and bonus counts.
 */
using UnityEngine;

public class HelpElement : MonoBehaviour {

    public enum TipEvent { None, buidSelectBuilding, clickInBuildBuilding, eventUpOldBuilding, startBuidRoad, homePopulationFoundStructure, eventWorkFarm, clickInBuildingOfArrow, eventIsFlour, firstFire, firstBandits, takeArmor }

    public bool waitingEventBonus = false;
    public int gotoElementId = 0;
    public bool showGUI = false;
    public string textTag;
    public Faces face = Faces.None;
    public UICharactersPosition facePos;
    public bool hideDialog = false;
    public bool hideDialogOnEnd = false;
    public bool hideFace = false;
    public bool hideFaceOnEnd = false;
    public bool allHideFace = false;
    public bool showButtonNext = false;
    public float pause = 0f;
    public bool blockClickOnJob = false;
    public Job job;
    public bool clickOnJob = false;
    public JobStatus waitingJobStatus = JobStatus.None;
    public Jobs waitingClickOnJobs = Jobs.None;
    public bool waitingFreeWorker = false;
    public bool fastTrainShow;
    public bool skipIsNoTimer = false;
    public bool endOnSimaphoreStopTrain = false;
    public Goods goodsWaiting = Goods.None;
    public int goodsCount = 0;
    public bool goodsIs;
    public JobMail showMail;

    public bool arrowOnGUI = false;
    public Transform[] arrowIn;
    public Vector3 arrowMoveCeter;
    public float[] arrowAngle;

    public bool endInActivate = false;

    public TipEvent tipEvent = TipEvent.None;

    public bool playFx;

    public bool showClickToStart;
    public bool skipClickToStart;

    HelpController helpController;

    public bool activate;
    static HelpElement _this;

    void Start() {
        // Counts completed levels; only a count of exactly 40 sets allLevelsComlited.
        bool[] levelsComplited = Profile.GetLineBool( Profile.Keys.LevelEnd, true );
        int count = 0;
        for ( int c = 0; c < levelsComplited.Length; c++ ) {
            if ( levelsComplited[ c ] )
                count++;
        }
        if ( count == 40 ) {
            allLevelsComlited = true;
        }
        // Missing keys default to true, which counts as already shown and skips that bonus step.
        bonusShowingHelp[0] = Profile.GetBool( Profile.Keys.HelpBonusFirstShow1, true );
        bonusShowingHelp[1] = Profile.GetBool( Profile.Keys.HelpBonusFirstShow2, true );
        bonusShowingHelp[2] = Profile.GetBool( Profile.Keys.HelpBonusFirstShow3, true );
        bonusShowingHelp[3] = Profile.GetBool( Profile.Keys.HelpBonusFirstShow4, true );
        bonusShowingHelp[4] = Profile.GetBool( Profile.Keys.HelpBonusFirstShow5, true );
        // Keeps the configured pause so Deactivate can restore it if the step runs again.
        startPause = pause;
    }

    void Update() {
        if ( activate ) {
            // While the game is paused every check waits, including the pause countdown.
            if ( !TimePause.Pause ) {
                // A pause of 0 means no timeout.
                if ( pause > 0f ) {
                    if ( (pause -= Time.deltaTime) <= 0f ) {
                        EndHelpElement();
                    }
                }

                // The cursor check keeps a click on the skip button from also advancing the step.
                if ( showButtonNext && !HelpController.GetCurrsorOnSkipBut && ControllerInput.Push ) {
                    EndHelpElement();
                }
                // Needs both a job and a status to wait for.
                if ( waitingJobStatus != JobStatus.None && job != null ) {
                    if ( job.Status == waitingJobStatus ) {
                        EndHelpElement();
                    }
                }
                // goodsIs chooses whether the step ends when the bank holds goodsCount of the
                // goods or when it does not.
                if ( goodsWaiting != Goods.None && Bank.IsGoods( goodsWaiting, goodsCount ) == goodsIs ) {
                    EndHelpElement();
                }
                if ( waitingFreeWorker && BuildingWorkCenter._this.IsFreeWorker ) {
                    EndHelpElement();
                }
                // One-shot: runs on the first active unpaused frame, then is cleared.
                if ( fastTrainShow ) {
                    ControllerRent._this.ActivateRent();
                    fastTrainShow = false;
                }
                if ( endOnSimaphoreStopTrain && JobSimaphore.IsTrain ) {
                    EndHelpElement();
                }
                // activate is checked again because an earlier check may have ended the step this
                // frame.
                if ( activate && waitingEventBonus ) CiklWaitingEventBonus();
                // A non-zero gotoElementId ends the step on its first active unpaused frame and
                // jumps to element gotoElementId - 1.
                if ( activate && gotoElementId != 0 ) {
                    helpController.SetIdElement = gotoElementId - 1;
                    EndHelpElement();
                }
            }
        }
    }

    bool allLevelsComlited;
    bool[] bonusShowingHelp = new bool[5];
    /// <summary>
    /// Checks the five bonus cases in order; the first unshown one that matches saves its flag,
    /// jumps to its step index and ends this step. If none match, the step keeps waiting.
    /// </summary>
    public void CiklWaitingEventBonus() {
        // первая посылка бонуса.
        if ( !bonusShowingHelp[0] ) {
            // The first case needs no bonus count; for example, with this flag unset the next step
            // is elements[1].
            bonusShowingHelp[0] = true;
            Profile.SetBool( Profile.Keys.HelpBonusFirstShow1, true, true );
            helpController.SetIdElement = 1;
            EndHelpElement();
            return;
        }
        // второе событие.
        if ( !bonusShowingHelp[1] && BonusPanels.GetCoutComplitet() == 25 ) {
            // Matches only when the completed count is exactly 25.
            bonusShowingHelp[1] = true;
            Profile.SetBool( Profile.Keys.HelpBonusFirstShow2, true, true );
            helpController.SetIdElement = 12;
            EndHelpElement();
            return;
        }
        // третий бонус.
        if ( !bonusShowingHelp[2] ) {
            // The third case needs at least one completed bonus, a count other than 50, zero from
            // GetCoutUp, and all levels completed.
            if ( BonusPanels.GetCoutComplitet() > 0 ) {
                if ( BonusPanels.GetCoutComplitet() != 50 ) {
                    if ( BonusPanels.GetCoutUp() == 0 ) {
                        if ( allLevelsComlited ) {
                            bonusShowingHelp[2] = true;
                            Profile.SetBool( Profile.Keys.HelpBonusFirstShow3, true, true );
                            helpController.SetIdElement = 17;
                            EndHelpElement();
                            return;
                        }
                    }
                }
            }
        }
        // четвертый бонус.
        if ( !bonusShowingHelp[3] && BonusPanels.GetCoutComplitet() == 35 ) {
            // The fourth and fifth cases match completed counts of exactly 35 and 50.
            bonusShowingHelp[3] = true;
            Profile.SetBool( Profile.Keys.HelpBonusFirstShow4, true, true );
            helpController.SetIdElement = 21;
            EndHelpElement();
            return;
        }
        if ( !bonusShowingHelp[4] && BonusPanels.GetCoutComplitet() == 50 ) {
            bonusShowingHelp[4] = true;
            Profile.SetBool( Profile.Keys.HelpBonusFirstShow5, true, true );
            helpController.SetIdElement = 26;
            EndHelpElement();
            return;
        }
    }

    /// <summary>
    /// Restores the pause and clears the controller's per-step settings and input; faces and
    /// dialogs are left as they are.
    /// </summary>
    public void Deactivate() {
        pause = startPause;
        ControllerInput.Clear();
        _this = null;
        activate = false;
        helpController.BlockClickOnJob = false;
        helpController.SetClickOnJob = false;
        helpController.SetJob( null );
        HelpController.WaitingClickOnJobs = Jobs.None;

    }

    public void EndHelpElement() {
        // A step ends once, even when two of its end conditions hold in the same frame.
        if ( !activate ) return;
        // Hides happen before NextElement, so the next step's Activate can show them again.
        if ( hideDialogOnEnd )
            UICharactersGame._this.HideDialog( facePos );
        if ( hideFaceOnEnd )
            UICharactersGame._this.HideFace( facePos );
        Deactivate();
        // May start the next step immediately, and through it more steps that end in activate.
        helpController.NextElement();
    }

    float startPause;

    /// <summary>
    /// The controller settings are pushed before any UI changes. Arrows are hidden, then re-set for
    /// this step.
    /// </summary>
    public void Activate( HelpController hc ) {
        activate = true;
        _this = this;
        helpController = hc;
        helpController.Show = showGUI;
        helpController.BlockClickOnJob = blockClickOnJob;
        helpController.SetClickOnJob = clickOnJob;
        helpController.SetJob( job );
        HelpController.WaitingClickOnJobs = waitingClickOnJobs;
        if ( face != Faces.None ) UICharactersGame._this.ShowFace( face, facePos );
        // Only a non-empty tag shows dialog text.
        if ( textTag != string.Empty ) UICharactersGame._this.ShowDialog( textTag, facePos );
        // The hides run after the shows, so a step with both ends hidden.
        if ( hideDialog ) UICharactersGame._this.HideDialog( facePos );
        if ( hideFace ) UICharactersGame._this.HideFace( facePos );
        // With facePos Off, the Next button is left as it was.
        if ( facePos != UICharactersPosition.Off ) {
            if ( showButtonNext ) {
                UICharactersGame._this.ShowButtonNext( facePos );
            } else {
                UICharactersGame._this.HideButtonNext( facePos );
            }
        }
        if ( showClickToStart ) {
            GUILevelTimer.ActivateClickToStart();
        }
        if ( skipClickToStart ) {
            GUILevelTimer.SkipClickToStart();
        }

        if ( allHideFace ) UICharactersGame._this.HideAll();

        helpController.ArrowsHide();
        // Uses one arrow per target, with arrowAngle matched by index. arrowIn must not be longer
        // than the controller's arrow list or arrowAngle.
        for ( int c = 0; c < arrowIn.Length; c++ ) {
            helpController.arrow[ c ].SetArrowIn( arrowIn[ c ], arrowAngle[ c ], arrowMoveCeter, arrowOnGUI );
        }
        if ( skipIsNoTimer ) {
            // In the no-time mode, or on a level without a timer, the step ends at once, without
            // its sound effect, mail or end in activate.
            if ( GUILevelTimer.IsGameModeNoTime || !BalanceLevel._this.isTimer ) {
                EndHelpElement();
                // playFx stays false afterwards, so the sound is off for this step if it runs
                // again.
                playFx = false;
                return;
            }
        }

        if ( playFx ) {
            helpController.PlayFX();
        }
        if ( showMail != null ) {
            ControllerJobMail.ShowInHelp( showMail );
        }
        // Ends only after the sound and mail above have run.
        if ( endInActivate ) {
            EndHelpElement();
        }
    }

    public static void Events( MGUIButton button ) {
        if ( _this != null ) {
        }
    }

    /// <summary>
    /// Ends whichever step is current; does nothing between steps, since Deactivate clears _this.
    /// </summary>
    public static void EventEndHelpElement() {
        if ( _this != null ) {
            _this.EndHelpElement();
        }
    }

}
