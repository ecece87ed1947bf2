using UnityEngine;

/// <summary>
/// A job of the level, in its current status.
/// </summary>
public class Job : MonoBehaviour {

    public JobStatus Status;

}
