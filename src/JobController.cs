using UnityEngine;

/// <summary>
/// The level's jobs; holds the job click until it is taken or dropped.
/// </summary>
public class JobController : MonoBehaviour {

    #region Values.

    Job pushingJob;

    #endregion

    public static JobController _this;

    void Awake() {
        _this = this;
    }

    void OnDestroy() {
        _this = null;
    }

    public void ClearPushing() {
        pushingJob = null;
    }

}
