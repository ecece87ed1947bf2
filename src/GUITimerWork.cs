/*
 * Progress bar for a worker's job. Activate shows it at the worker's x and z at height 0 and
 * resets its fill. Update eases the line's x scale toward the last SetSize value.
 */
using UnityEngine;

public class GUITimerWork : MonoBehaviour {

    #region Inspector.

    [SerializeField] public Renderer[] renders;
    [SerializeField] public Transform line;

    #endregion

    #region Values.

    bool activate;
    float sizeX;

    #endregion

    public void Activate( Worker worker ) {
        Vector3 v3 = new Vector3();
		// With a null worker the bar keeps its current position.
		if (worker != null)
        	v3 = worker.transform.position;

        Show = true;
        activate = true;
        sizeX = 0f;
        SetSize( 0f );
		if (worker != null)
        	transform.position = new Vector3( v3.x, 0f, v3.z );
		
        // The line starts empty, so it grows from 0 toward sizeX.
        line.localScale = new Vector3( 0f, 1f, 1f );
    }

    public void SetSize( float size ) {
        sizeX = size;
    }

	void Update () {
	    if ( activate ) {
            // Closes about 3·deltaTime of the gap each frame.
            line.localScale = new Vector3( Mathf.Lerp( line.localScale.x, sizeX, 3f * Time.deltaTime ), 1f, 1f );
	    }
	}

    public bool Show {
        set {
            foreach ( Renderer r in renders ) {
                r.enabled = value;
            }
            // Hiding stops the easing; showing does not restart it, only Activate does.
            if ( !value ) activate = value;
        }
    }

}
