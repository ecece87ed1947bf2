using UnityEngine;

/// <summary>
/// A bonus town building raised stage by stage: stage n shows updates[n], updates[0] being the
/// start; once complete it becomes a point the walkers go between.
/// </summary>
public class BonusBuild : MonoBehaviour {

    public Material[] updates;
    public int ticState;

    public void StadiaUp() {
        SetState( ticState + 1 );
    }

    virtual public void SetState( int state ) {
        ticState = state;
        GetComponent<Renderer>().material = updates[ state ];
        if ( IsComlite ) {
            AddPioplePoint();
        }
    }

    virtual public bool IsComlite {
        get { return ticState >= updates.Length - 1; }
    }

    public int GetStadia {
        get { return ticState; }
    }

    virtual public int CountStadias {
        get { return updates.Length - 1; }
    }

    public void AddPioplePoint() {
        BonusPioplesController.AddPoint( transform.position );
    }

}
