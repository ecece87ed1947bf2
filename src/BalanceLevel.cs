using UnityEngine;

/// <summary>
/// The level's settings: its time in seconds and whether it has a timer at all.
/// </summary>
public class BalanceLevel : MonoBehaviour {

    #region Inspector.

    [SerializeField] public float timer;
    [SerializeField] public bool isTimer;

    #endregion

    public static BalanceLevel _this;

    void Awake() {
        _this = this;
    }

    void OnDestroy() {
        _this = null;
    }

}
