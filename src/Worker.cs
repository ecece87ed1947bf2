using UnityEngine;

/// <summary>
/// A worker of the level.
/// </summary>
public class Worker : MonoBehaviour {
}
