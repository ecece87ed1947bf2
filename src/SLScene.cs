/*
 * Runs a level select screen built from UI Image buttons, with a camera that pans horizontally
 * over them. Start paints each button from the progress flags, selects the last open level and
 * centres the camera on it. Clicks go through ClickLevel, which moves the marker; after a 0.1
 * second delay in Update, ShowBookInfo fills the info panel. Panning follows moveCamX, which the
 * hover and click handlers change and MoveCamera clamps to the range 0 to 3.75. The menu buttons
 * stay hidden until the history dialog finishes.
 */
using UnityEngine;
using UnityEngine.UI;

public class SLScene : MonoBehaviour
{
    public Image[] buttons;
    public Button[] buttonsMenu;

    public Sprite sEndLevel;
    public Sprite sMaxEndLevel;
    public Sprite sCloseLevel;
    public Sprite sNotEndLevel;

    public Transform trLevelMetka;

    public GameObject trLevelInfo;
    public Image levelScreen;
    public Sprite[] levelTextures;
    public Image levelStar;
    public Text levelTextExpert;
    public Text levelTextEnd;
    public Text levelNomber;
    public Text levelScoreTitle;
    public Text levelScores;
    public Text levelScoresAll;

    public Text selectLevel;

    public GameObject butMoveL;
    public GameObject butMoveR;

    /// <summary>
    /// 1-based number of the level whose info was last shown; it stays 0 until the first time the
    /// panel is filled.
    /// </summary>
    private int selectClickBook;
    /// <summary>
    /// showBook means a selection is waiting out the 0.1 second delay; showingBook means the panel
    /// is visible and easing its tilt back to level.
    /// </summary>
    private bool showBook;
    private bool showingBook;
    private float showBookTimer;
    private bool hidenButOnHelp;

    private bool firstLevelEnd;
    private bool moveCam;
    /// <summary>
    /// Pan direction while moveCam is set: true raises x, false lowers it.
    /// </summary>
    private bool moveCamTo;
    /// <summary>
    /// Target camera x; Update eases the real camera position toward it at a fraction of 3 *
    /// deltaTime per frame.
    /// </summary>
    private float moveCamX;

    public Text txtButPlay;
    public Text txtButBack;

    private string[] texts = new string[8];

    /// <summary>
    /// Index of the selected level; Start must move it to 0 or more before buttons[showBookId] is
    /// read.
    /// </summary>
    private int showBookId = -1;
    void Start()
    {
        // Button i is painted from index i of the three flag arrays, so buttons needs at least as
        // many entries as levelOpen.
        bool[] levelOpen = Profile.GetLineBool(Profile.Keys.LevelOpen, true);
        bool[] levelFastEnd = Profile.GetLineBool(Profile.Keys.LevelFastEnd, true);
        bool[] levelEnd = Profile.GetLineBool(Profile.Keys.LevelEnd, true);

        //спрайты кнопок
        for (int i = 0; i < levelOpen.Length; i++)
        {
            if (levelOpen[i])
            {
                if (levelFastEnd[i])
                {
                    buttons[i].sprite = sMaxEndLevel;
                }
                else
                {
                    buttons[i].sprite = sEndLevel;
                }
                // Checked last, so an open level that is not completed shows sNotEndLevel even
                // when its fast-end flag is set.
                if (!levelEnd[i])
                {
                    buttons[i].sprite = sNotEndLevel;
                }
            }
            else
            {
                buttons[i].sprite = sCloseLevel;
            }
        }

        // Whether level 1 is completed decides where ClickBack goes.
        firstLevelEnd = Profile.GetLineBool(Profile.Keys.LevelEnd, true)[0];

        //скрываем кнопки пока идет помощь
        buttonsMenu[0].gameObject.SetActive(false);
        buttonsMenu[1].gameObject.SetActive(false);
        hidenButOnHelp = true;
        // The flag is set on the first visit, so the dialog plays only then. On later visits End
        // stops it and the buttons appear at once.
        if (Profile.GetBool(Profile.Keys.FirstShowHistorySelectLevel, true))
        {
            HistoryDialogController._this.End();
            buttonsMenu[0].gameObject.SetActive(true);
            buttonsMenu[1].gameObject.SetActive(true);
            hidenButOnHelp = false;
        }
        else
        {
            Profile.SetBool(Profile.Keys.FirstShowHistorySelectLevel, true, true);
        }
        Show = false;

        bool[] openlvl = Profile.GetLineBool(Profile.Keys.LevelOpen, true);

        //переход по умолчанию на последний открытый уровень
        for (int i = 0; i < openlvl.Length; i++)
        {
            //первые уровни всегда открыты
            if (!openlvl[i] || i == openlvl.Length - 1)
            {
                // The loop stops at the first locked level and selects the one before it. If no
                // level is locked, i is pushed past the end so the last level is selected. For
                // example, open flags true, true, false select index 1. Level 0 must be open, or
                // showBookId becomes -1.
                if (openlvl[i] && i == openlvl.Length - 1) { i++; }

                showBookId = i - 1;
                // The marker jumps to the selected button.
                trLevelMetka.position = buttons[showBookId].transform.position;
                break;
            }
        }

        //texts
        texts[0] = Localization.GetText("LEVEL-PASSED");
        texts[1] = Localization.GetText("EXPERT");
        texts[2] = Localization.GetText("LEVEL-LOCKED");
        texts[3] = Localization.GetText("LEVEL-NOT-COMPLETED");
        texts[4] = Localization.GetText("SCORE");
        texts[5] = Localization.GetText("LEVEL-TOTAL");
        texts[6] = Localization.GetText("GAME-TOTAL");        
        texts[7] = Localization.GetText("LEVEL");

        selectLevel.text = Localization.GetText("SELECT-LEVEL");
        txtButPlay.text = Localization.GetText("PLAY");
        txtButBack.text = Localization.GetText("BACK");

        levelScoreTitle.text = texts[4];
        levelTextExpert.text = texts[1];

        // The camera x is the book's local x plus 1.83, clamped to the range 0 to 3.75; a book at
        // 1.0 gives 2.83, and a book at -3 gives 0. Both the target and the actual position are
        // set, so the scene opens without a pan.
        float moveXCam = buttons[showBookId].transform.localPosition.x;
        moveXCam += 1.83f;
        if (moveXCam < 0)
        {
            moveXCam = 0;
        }
        if (moveXCam > 3.75)
        {
            moveXCam = 3.75f;
        }
        moveCamX = moveXCam;
        transform.position = new Vector3(moveXCam, transform.localPosition.y, transform.localPosition.z);
    }

    void Update()
    {

        // Shows the menu buttons again on the first frame after the history dialog stops.
        if (hidenButOnHelp && !HistoryDialogController._this.isPlaying)
        {
            hidenButOnHelp = false;
            buttonsMenu[0].gameObject.SetActive(true);
            buttonsMenu[1].gameObject.SetActive(true);
        }

        if (showBook)
        {
            // This is the delay before the panel opens. The panel starts tilted 7 degrees, and the
            // showingBook branch then eases the tilt back to 0 at a fraction of 10 * deltaTime per
            // frame.
            if ((showBookTimer += Time.deltaTime) >= 0.1f)
            {
                showBook = false;
                trLevelInfo.transform.localEulerAngles = new Vector3(0, 0, 7);
                ShowBookInfo(showBookId);
            }
        }

        if (showingBook)
        {
            trLevelInfo.transform.localEulerAngles = Vector3.Lerp(trLevelInfo.transform.localEulerAngles, new Vector3(0, 0, 0), 10 * Time.deltaTime);
        }

        //трекра вертится
        trLevelMetka.Rotate(0, 0, -Time.deltaTime * 15);

        //позиция камеры
        transform.position = new Vector3(Mathf.Lerp(transform.position.x, moveCamX, 3 * Time.deltaTime), transform.localPosition.y, transform.localPosition.z);
        //позиция курсора
        MoveCamera();
    }

    /// <summary>
    /// Called each frame from Update, after the camera has eased toward moveCamX. While an arrow is
    /// hovered, the target moves 1 unit per second in moveCamTo's direction. Each arrow is hidden
    /// while the target sits at that arrow's bound.
    /// </summary>
    void MoveCamera()
    {
        if (moveCam)
        {
            if (moveCamTo)
            {
                moveCamX += 1f * Time.deltaTime;
            }
            else
            {
                moveCamX -= 1f * Time.deltaTime;
            }

            if (moveCamX < 0) { moveCamX = 0; }
            if (moveCamX > 3.75) { moveCamX = 3.75f; }
        }
        if (moveCamX <= 0)
        {
            butMoveL.SetActive(false);
        }
        else
        {
            butMoveL.SetActive(true);
        }
        if (moveCamX >= 3.75f)
        {
            butMoveR.SetActive(false);
        }
        else
        {
            butMoveR.SetActive(true);
        }
    }

    public void MoveCameraCursorOnButton(bool right)
    {
        // The hover handlers only set the direction and start or stop the continuous pan;
        // MoveCamera does the moving.
        moveCamTo = right;
        moveCam = true;
    }

    public void MoveCameraCursorOutButton(bool right)
    {
        moveCamTo = right;
        moveCam = false;
    }
    /// <summary>
    /// Each click nudges the target by 0.2, to the right (raising x) or to the left.
    /// </summary>
    public void MoveCameraClickButton(bool right)
    {
        if (right)
        {
            moveCamX += 0.2f;
        }
        else
        {
            moveCamX -= 0.2f;
        }
        // Clamped to the same 0 to 3.75 range that MoveCamera enforces.
        if (moveCamX < 0) { moveCamX = 0; }
        if (moveCamX > 3.75) { moveCamX = 3.75f; }
    }

    public void ClickClose()
    {
        Show = false;
    }

    /// <summary>
    /// Write-only; hiding the panel also empties the level number and both score texts.
    /// </summary>
    private bool Show
    {
        set
        {
            showingBook = value;
            trLevelInfo.SetActive(value);
            if (!value)
            {
                levelNomber.text = string.Empty;
                levelScores.text = string.Empty;
                levelScoresAll.text = string.Empty;
            }
        }
    }

    /// <summary>
    /// id is 0-based; the panel shows id + 1 as the level number, and selectClickBook keeps that
    /// 1-based value. Locked levels show levelTextures[40], so the array needs at least 41 sprites.
    /// </summary>
    private void ShowBookInfo(int id)
    {
        Show = true;
        levelScoreTitle.enabled = true;
        levelNomber.text = texts[7] + " " + (id + 1);
        levelScores.text = texts[5] + " " + Scores.GetScoresOnLevel(id + 1);
        levelScoresAll.text = texts[6] + " " + Profile.GetInt(Profile.Keys.PlayerScores, true);

        levelScreen.sprite = levelTextures[id];
        // The star and the expert text appear only for levels whose fast-end flag is set.
        bool show = Profile.GetLineBool(Profile.Keys.LevelFastEnd, true)[id];
        levelTextExpert.enabled = show;
        levelStar.enabled = show;

        bool levelLocked = !Profile.GetLineBool(Profile.Keys.LevelOpen, true)[id];
        bool levelNotCompleted = !Profile.GetLineBool(Profile.Keys.LevelEnd, true)[id];

        //if level locked
        if (levelLocked)
        {
            levelScreen.sprite = levelTextures[40];
        }

        //level passed              
        levelTextEnd.text = texts[0];
        // Locked takes priority over not completed; otherwise the passed text set just above
        // stays.
        if (levelLocked) levelTextEnd.text = texts[2];
        else
        if (levelNotCompleted) levelTextEnd.text = texts[3];

        // buttonsMenu[1] is hidden for locked levels, so a locked level cannot be started from the
        // panel.
        if (levelLocked)
        {
            buttonsMenu[1].gameObject.SetActive(false);
        }
        else
        {
            buttonsMenu[1].gameObject.SetActive(true);
        }
        

        // The scores and their title are hidden for levels that are locked or not completed.
        if (levelLocked || levelNotCompleted)
        {
            levelScores.text = string.Empty;
            levelScoresAll.text = string.Empty;
            levelScoreTitle.enabled = false;
        }

        selectClickBook = id + 1;
    }

    public void ClickLevel(int id)
    {
        if (!HistoryDialogController._this.isPlaying)
        {
            // Ignored while the dialog plays. Clicking the level already selected does nothing
            // while its panel is shown or pending. Any other click moves the marker, hides the
            // panel and restarts the 0.1 second delay.
            if (showBookId != id || (!showingBook && !showBook))
            {
                trLevelMetka.position = buttons[id].transform.position;
                showBook = true;
                showBookTimer = 0;
                Show = false;
                showBookId = id;
            }
        }
    }

    public int GetSelectBook
    {
        get
        {
            return selectClickBook;
        }
    }

    public void ClickPlay()
    {
        // showBookId + 1 is the level number, so with DEMO_COUNT_LEVEL at 7, index 7 (level 8)
        // leads to the demo screen instead.
        if (Scenes.DEMO_MODE && showBookId + 1 > Scenes.DEMO_COUNT_LEVEL)
        {
            BlockButtons();
            ScreenFade.SwitchScene(Scenes.NameDemoSpecialScreen, true);
            return;
        }

        ControllerMusic.StopSmooth();
        // Level scene names are Level followed by the 1-based number, for example Level8.
        ScreenFade.SwitchScene("Level" + (showBookId + 1), true);
        BlockButtons();
    }

    /// <summary>
    /// Goes to the bonus scene once level 1 is completed, and to the menu otherwise.
    /// </summary>
    public void ClickBack()
    {
        if (firstLevelEnd)
            ScreenFade.SwitchScene(Scenes.NameBonus, false);
        else
            ScreenFade.SwitchScene(Scenes.NameMenu, false);
        BlockButtons();
    }

    private void BlockButtons()
    {
    }
}
