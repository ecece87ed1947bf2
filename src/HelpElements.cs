/*
 * Holds the scene's ordered list of tutorial steps as a static instance. HelpController copies the
 * list in its Start, and Remove destroys the holder's GameObject if one exists.
 */
using UnityEngine;

public class HelpElements : MonoBehaviour {

    #region Inspector.

    [SerializeField] public HelpElement[] elements;

    #endregion

    public static HelpElements _this;

    void Awake() {
        _this = this;
    }

    void OnDestroy() {
        _this = null;
    }

    public static void Remove() {
        if ( _this != null ) {
            Destroy( _this.gameObject );
        }
    }

}
