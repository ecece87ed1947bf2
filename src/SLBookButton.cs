/*
 * Drives one 3D book on the level select screen. On start it picks the book's material from the
 * saved progress flags at its ButtonID. Every frame it eases the book between its rest pose and a
 * raised, enlarged pose. The book stays raised while the cursor hovers it (tracked in back) or
 * while SceneSelectLevel._this reports it as the selected book, and sinks back to rest otherwise.
 * Hover changes are ignored while the history dialog is playing.
 */
using UnityEngine;

public class SLBookButton : MGUIButton
{
    public Transform bookTransform;
    public Material matEndLevel;
    public Material matMaxEndLevel;
    public Material matCloseLevel;
    public Material matNotEndLevel;
    public Renderer metka;

    /// <summary>
    /// Write-only; SceneSelectLevel turns the previously marked book's renderer off and the clicked
    /// book's on.
    /// </summary>
    public bool ShowMetka
    {
        set
        {
            metka.enabled = value;
        }
    }

    private Vector3 startPosition;
    private Vector3 startPositionScale;

    bool back;

    Vector3 moveStep = new Vector3(0.0f, 0.0f, 0.01f);
    Vector3 moveStepScale = new Vector3(0.1f, 0.1f, 0.1f);

    /// <summary>
    /// The rest pose is captured here so Update always eases relative to the placement the book had
    /// at start. The not-completed check runs last, so an open level that is not yet completed
    /// shows matNotEndLevel even when its fast-end flag is set.
    /// </summary>
    protected override void Start()
    {
        base.Start();
        startPosition = bookTransform.localPosition;
        startPositionScale = bookTransform.localScale;
        if (Profile.GetLineBool(Profile.Keys.LevelOpen, true)[ButtonID])
        {
            if (Profile.GetLineBool(Profile.Keys.LevelFastEnd, true)[ButtonID])
            {
                bookTransform.GetComponent<Renderer>().material = matMaxEndLevel;
            }
            else
            {
                bookTransform.GetComponent<Renderer>().material = matEndLevel;
            }
            if (!Profile.GetLineBool(Profile.Keys.LevelEnd, true)[ButtonID])
            {
                bookTransform.GetComponent<Renderer>().material = matNotEndLevel;
            }
        }
        else
        {
            bookTransform.GetComponent<Renderer>().material = matCloseLevel;
        }


    }

    protected override void Update()
    {
        base.Update();
        if (back)
        {
            // Lerp with 3 * deltaTime closes that share of the remaining gap each frame, about 5%
            // at 60 fps, so the motion slows as it nears the raised pose.
            bookTransform.localPosition = Vector3.Lerp(bookTransform.localPosition, startPosition + moveStep, 3 * Time.deltaTime);
            bookTransform.localScale = Vector3.Lerp(bookTransform.localScale, startPositionScale + moveStepScale, 3 * Time.deltaTime);
        }
        else
        if (SceneSelectLevel._this.GetSelectBook - 1 != ButtonID)
        {
            bookTransform.localPosition = Vector3.Lerp(bookTransform.localPosition, startPosition, 4 * Time.deltaTime);
            bookTransform.localScale = Vector3.Lerp(bookTransform.localScale, startPositionScale, 4 * Time.deltaTime);
        }

        if (SceneSelectLevel._this.GetSelectBook - 1 == ButtonID)
        {
            bookTransform.localPosition = Vector3.Lerp(bookTransform.localPosition, startPosition + moveStep, 3 * Time.deltaTime);
            bookTransform.localScale = Vector3.Lerp(bookTransform.localScale, startPositionScale + moveStepScale, 3 * Time.deltaTime);
        }
    }

    public override void CursorOnButton()
    {
        if (!HistoryDialogController._this.isPlaying)
        {
            base.CursorOnButton();
            back = true;
        }
    }

    public override void CursorOutButton()
    {
        if (!HistoryDialogController._this.isPlaying)
        {
            base.CursorOutButton();
            back = false;
        }
    }

}
