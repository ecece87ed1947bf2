using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The story of the select-level screen: its lines one by one, each press going on. It plays from
/// its Awake until the last line or End; End also marks the story as seen.
/// </summary>
public class HistoryDialogController : MonoBehaviour {

    #region Inspector.

    [SerializeField] public Text text;
    [SerializeField] public string[] textTags;

    #endregion

    #region Values.

    public bool isPlaying;
    int line;

    #endregion

    public static HistoryDialogController _this;

    void Awake() {
        _this = this;
        isPlaying = true;
    }

    void OnDestroy() {
        _this = null;
    }

    void Start() {
        if ( isPlaying ) {
            text.text = Localization.GetText( textTags[ line ] );
        }
    }

    void Update() {
        if ( isPlaying && ControllerInput.Push ) {
            if ( ++line < textTags.Length ) {
                text.text = Localization.GetText( textTags[ line ] );
            } else {
                End();
            }
        }
    }

    public void End() {
        isPlaying = false;
        Profile.SetBool( Profile.Keys.FirstShowHistory, true, true );
        gameObject.SetActive( false );
    }

}
