/*
 * Shows and hides a face, a dialog and a next button on each side of the screen, all through the
 * instance that Awake stores and OnDestroy clears. Side turns Right into index 0 and any other
 * position into 1, so every array needs two entries in that order. Dialog text comes from
 * Localization by its tag.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The characters' faces and dialogs on the two sides of the screen, Right and Left; each array
/// holds the Right side first.
/// </summary>
public class UICharactersGame : MonoBehaviour {

    #region Inspector.

    [SerializeField] public Image[] faces;
    [SerializeField] public GameObject[] dialogs;
    [SerializeField] public Text[] dialogTexts;
    [SerializeField] public GameObject[] buttonsNext;

    /// <summary>
    /// Indexed by Faces.
    /// </summary>
    [SerializeField] public Sprite[] spritesFaces;

    #endregion

    public static UICharactersGame _this;

    void Awake() {
        _this = this;
    }

    void OnDestroy() {
        _this = null;
    }

    static int Side( UICharactersPosition pos ) {
        return pos == UICharactersPosition.Right ? 0 : 1;
    }

    public void ShowFace( Faces face, UICharactersPosition pos ) {
        // The sprite is picked by the Faces value's number, so the third Faces value shows
        // spritesFaces[2].
        faces[ Side( pos ) ].sprite = spritesFaces[ (int)face ];
        faces[ Side( pos ) ].gameObject.SetActive( true );
    }

    public void HideFace( UICharactersPosition pos ) {
        faces[ Side( pos ) ].gameObject.SetActive( false );
    }

    public void ShowDialog( string tag, UICharactersPosition pos ) {
        // A tag with no entry shows as the tag itself.
        dialogTexts[ Side( pos ) ].text = Localization.GetText( tag );
        dialogs[ Side( pos ) ].SetActive( true );
    }

    public void HideDialog( UICharactersPosition pos ) {
        dialogs[ Side( pos ) ].SetActive( false );
    }

    public void ShowButtonNext( UICharactersPosition pos ) {
        buttonsNext[ Side( pos ) ].SetActive( true );
    }

    public void HideButtonNext( UICharactersPosition pos ) {
        buttonsNext[ Side( pos ) ].SetActive( false );
    }

    public void HideAll() {
        // The loop counts faces only, so dialogs and buttonsNext need at least as many entries as
        // faces.
        for ( int c = 0; c < faces.Length; c++ ) {
            faces[ c ].gameObject.SetActive( false );
            dialogs[ c ].SetActive( false );
            buttonsNext[ c ].SetActive( false );
        }
    }

}
