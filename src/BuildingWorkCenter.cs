using UnityEngine;

/// <summary>
/// The level's work center; tells whether a worker is free.
/// </summary>
public class BuildingWorkCenter : MonoBehaviour {

    public bool IsFreeWorker;

    public static BuildingWorkCenter _this;

    void Awake() {
        _this = this;
    }

    void OnDestroy() {
        _this = null;
    }

}
