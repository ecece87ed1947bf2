/*
 * Skip button for the tutorial. It shows at Start only while a tutorial is active, forwards clicks
 * and hover state to HelpController, and hides on skip or when the controller reaches the end of
 * its steps through Hide.
 */
using UnityEngine;
using UnityEngine.UI;

public class HelpSkipBut : MonoBehaviour {

    #region Inspector.

    static HelpSkipBut _this;

    [SerializeField] public Text text;

    #endregion

    void Awake() {
        _this = this;
    }

    void OnDestroy() {
        _this = null;
    }

    void Start() {
        text.text = Localization.GetText( "SKIP" );
        Show = HelpController.Activate();
    }

    public void SkipHelp() {
        HelpController.Skip();
        Show = false;
    }

    public void CursorOnBut( bool f ) {
        // The hover flag keeps a Next-button step from advancing when the click lands on this
        // button.
        HelpController.CursorOnSkipBut( f );
    }

    bool Show {
        set {
            gameObject.SetActive( value );
        }
    }

    public static void Hide() {
        if ( _this != null ) {
            _this.Show = false;
        }
    }

}
