using UnityEngine;

/// <summary>
/// The level's rent offer: shown when asked for and taken away at the level's end.
/// </summary>
public class ControllerRent : MonoBehaviour {

    #region Inspector.

    [SerializeField] public GameObject panelRent;

    #endregion

    public static ControllerRent _this;

    void Awake() {
        _this = this;
    }

    void OnDestroy() {
        _this = null;
    }

    public void ActivateRent() {
        panelRent.SetActive( true );
    }

    public void FinishedLevel() {
        panelRent.SetActive( false );
    }

}
