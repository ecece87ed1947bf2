using UnityEngine;

/// <summary>
/// A row's number on a panel.
/// </summary>
public class MGUINumberCollectionLine : MonoBehaviour {

    [SerializeField] public TextMesh text;

    public void SetNumber( int n ) {
        text.text = n.ToString();
    }

    /// <summary>
    /// Shows no number.
    /// </summary>
    public void Clear() {
        text.text = string.Empty;
    }

}
