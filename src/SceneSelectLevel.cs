/*
 * Runs the level select screen built from 3D book buttons. Awake publishes the instance in _this
 * so each SLBookButton can read GetSelectBook. Start hides the menu buttons until the history
 * dialog ends, hooks ClickBook to every book's push event and marks the last open level. A click
 * marks the book and moves the marker; after a 0.1 second delay, Update fills the info panel
 * through ShowBookInfo. Play and Back fade to another scene and lock all buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class SceneSelectLevel : MonoBehaviour
{
    public Button[] buttons;
    public MGUIButton[] buttonsBooks;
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

    /// <summary>
    /// 1-based level number last shown in the panel, 0 until then; each book compares this value
    /// minus one with its ButtonID to decide whether to stay raised.
    /// </summary>
    private int selectClickBook;
    private bool showBook;
    private bool showingBook;
    private float showBookTimer;
    private bool hidenButOnHelp;

    private bool firstLevelEnd;

    public Text txtButPlay;
    public Text txtButBack;

    private string[] texts = new string[8];

    /// <summary>
    /// The book currently showing its marker; ClickBook turns its marker off before marking the
    /// next book.
    /// </summary>
    public SLBookButton oldBook;
    private int showBookId = -1;

    public static SceneSelectLevel _this;

    /// <summary>
    /// Cleared so _this does not keep pointing at this object after it is destroyed.
    /// </summary>
    void OnDestroy()
    {
        _this = null;
    }

    void Awake()
    {
        _this = this;
    }

    void Start()
    {

        firstLevelEnd = Profile.GetLineBool(Profile.Keys.LevelEnd, true)[0];

        buttons[0].gameObject.SetActive(false);
        buttons[1].gameObject.SetActive(false);
        hidenButOnHelp = true;

        // Each book reports pushes through eventPushOnButton, which passes the book itself to
        // ClickBook.
        foreach (MGUIButton item in buttonsBooks)
        {
            item.eventPushOnButton += ClickBook;                      
        }

        // The dialog plays only on the first visit, which sets the flag; later visits end it and
        // show the buttons at once.
        if (Profile.GetBool(Profile.Keys.FirstShowHistorySelectLevel, true))
        {
            HistoryDialogController._this.End();
            buttons[0].gameObject.SetActive(true);
            buttons[1].gameObject.SetActive(true);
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
                // The loop stops at the first locked level and selects the level before it, or
                // selects the last level if all are open. Level 0 must be open, or showBookId
                // becomes -1.
                if (openlvl[i] && i == openlvl.Length - 1) { i++; }

                showBookId = i - 1;
                // The cast requires the selected element of buttonsBooks to be an SLBookButton.
                oldBook = (SLBookButton)buttonsBooks[showBookId];
                oldBook.ShowMetka = true;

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
    }

    void Update()
    {

        if (hidenButOnHelp && !HistoryDialogController._this.isPlaying)
        {
            hidenButOnHelp = false;
            buttons[0].gameObject.SetActive(true);
            buttons[1].gameObject.SetActive(true);
        }

        // After a 0.1 second delay the panel opens tilted 7 degrees; while it is shown, the tilt
        // eases to 0 by a fraction of 10 * deltaTime each frame.
        if (showBook)
        {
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
    }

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
    /// id is 0-based. Here the score title appears only for fast-ended levels, together with the
    /// expert marks. Locked levels use levelTextures[40], so the array needs at least 41 sprites.
    /// </summary>
    private void ShowBookInfo(int id)
    {
        Show = true;
        levelNomber.text = texts[7] + " " + (id + 1);
        levelScores.text = texts[5] + " " + Scores.GetScoresOnLevel(id + 1);
        levelScoresAll.text = texts[6] + " " + Profile.GetInt(Profile.Keys.PlayerScores, true);

        levelScreen.sprite = levelTextures[id];
        bool show = Profile.GetLineBool(Profile.Keys.LevelFastEnd, true)[id];
        levelTextExpert.enabled = show;
        levelScoreTitle.enabled = show;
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
        // Locked outranks not completed; otherwise the passed text stays.
        if (levelLocked) levelTextEnd.text = texts[2];
        else
        if (levelNotCompleted) levelTextEnd.text = texts[3];

        // Play (buttons[1]) is hidden for locked levels.
        if (levelLocked)
        {
            buttons[1].gameObject.SetActive(false);
        }
        else
        {
            buttons[1].gameObject.SetActive(true);
        }


        if (levelLocked || levelNotCompleted)
        {
            levelScores.text = string.Empty;
            levelScoresAll.text = string.Empty;
        }

        selectClickBook = id + 1;
    }


    /// <summary>
    /// Ignored while the dialog plays. Clicking the marked book again does nothing while its panel
    /// is shown. Otherwise the old book's marker goes off and this book's comes on. The marker
    /// moves to the book's position offset 0.1 in z, and the panel hides until the delay ends.
    /// </summary>
    private void ClickBook(MGUIButton b)
    {
        if (!HistoryDialogController._this.isPlaying)
        {
            if (showBookId != b.ButtonID|| !showingBook)
            {
                if (oldBook != null) oldBook.ShowMetka = false;

                SLBookButton bb = (SLBookButton)b;

                oldBook = bb;

                bb.ShowMetka = true;
                trLevelMetka.localPosition = new Vector3(bb.bookTransform.position.x, bb.bookTransform.position.y, bb.bookTransform.position.z + 0.1f);
                showBook = true;
                showBookTimer = 0;
                Show = false;
                showBookId = b.ButtonID;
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

    /// <summary>
    /// In demo mode, level numbers above DEMO_COUNT_LEVEL go to the demo screen. Otherwise the
    /// music fades out and the scene named Level plus the number loads.
    /// </summary>
    public void ClickPlay()
    {
        if (Scenes.DEMO_MODE && showBookId + 1 > Scenes.DEMO_COUNT_LEVEL)
        {
            BlockButtons();
            ScreenFade.SwitchScene(Scenes.NameDemoSpecialScreen, true);
            return;
        }

        ControllerMusic.StopSmooth();
        ScreenFade.SwitchScene("Level" + (showBookId + 1), true);
        BlockButtons();
    }

    /// <summary>
    /// Back goes to the bonus scene once level 1 is completed, and to the menu otherwise.
    /// </summary>
    public void ClickBack()
    {
        if (firstLevelEnd)
            ScreenFade.SwitchScene(Scenes.NameBonus, false);
        else
            ScreenFade.SwitchScene(Scenes.NameMenu, false);

        BlockButtons();

    }

    /// <summary>
    /// Disables every UI button and blocks every book, so a second click cannot start another scene
    /// switch during the fade.
    /// </summary>
    private void BlockButtons()
    {
        foreach (Button b in buttons)
        {
            b.interactable = false;
        }
        foreach (MGUIButton b in buttonsBooks)
        {
            b.BlockButton = true;
        }
    }

}
