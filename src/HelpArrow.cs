/*
 * Points a help arrow at a target Transform. It is rotated around z by the given angle and placed
 * at the target plus an offset: converted to screen coordinates for world targets, or used
 * directly with a small z shift for GUI targets.
 */
using UnityEngine;

public class HelpArrow : MonoBehaviour {

    #region Inspector.

    [SerializeField] public Transform arrowTransform;

    #endregion

    #region Values.

    Transform _transform;

    Transform pointIn;
    bool guiPosition;
    Vector3 moveV3 = new Vector3();

    #endregion

    void Awake() {
        // Turns off Unity's IMGUI layout pass for this behaviour.
        useGUILayout = false;
        _transform = transform;
    }

    public void SetArrowIn( Transform tr, float a, Vector3 v3, bool guiPos ) {
        guiPosition = guiPos;
        pointIn = tr;
        // A null target hides the arrow; UpdatePosition must not run then, since it reads pointIn.
        if ( tr != null ) {
            _transform.localEulerAngles = new Vector3( 0f, 0f, a );
            moveV3 = v3;
            Show = true;
            UpdatePosition();
        } else {
            Show = false;
        }
    }

    public bool Show {
        set { 
            gameObject.SetActive( value );
        }
    }

    public void UpdatePosition() {
        if ( !guiPosition ) {
            // WorldToScreenPoint gives pixel x, y and camera distance as z.
            _transform.position = Camera.main.WorldToScreenPoint( pointIn.position + moveV3 );
        } else {
            _transform.position = pointIn.position + moveV3;
        }
        // GUI-placed arrows are moved 0.2 units toward negative z.
        if ( guiPosition )
            _transform.position += new Vector3( 0f, 0f, -0.2f);
    }

}
