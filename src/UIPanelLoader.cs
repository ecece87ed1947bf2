using UnityEngine;

/// <summary>
/// Creates the level's panels from the prefabs it holds, one for each UIPanels value.
/// </summary>
public class UIPanelLoader : MonoBehaviour {

    #region Inspector.

    /// <summary>
    /// Indexed by UIPanels.
    /// </summary>
    [SerializeField] public GameObject[] panels;

    #endregion

    static UIPanelLoader _this;

    void Awake() {
        _this = this;
    }

    void OnDestroy() {
        _this = null;
    }

    public static GameObject LoadPanel( UIPanels panel ) {
        return Instantiate( _this.panels[ (int)panel ] );
    }

}
