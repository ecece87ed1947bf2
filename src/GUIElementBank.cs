/*
 * One bank counter display. The first SetNumber activates its GameObject, and the two flash
 * methods play animator states by name.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUIElementBank : MonoBehaviour {

    #region Values.

    public Text number;

    Animator animFX;
    bool show;

    #endregion

    void Awake () {
        animFX = GetComponent<Animator>();
    }

    public void SetNumber( int i ) {
        // The show flag makes activation happen once; later calls only replace the text.
        if ( !show ) {
            show = true;
            gameObject.SetActive( true );
        }
        number.text = i.ToString();
    }

    public void PlayFX() {
        animFX.Play( "gui_bank_fx" );
    }

    public void PlayRedFX() {
        animFX.Play( "gui_bank_fxRed" );
    }

}
