using UnityEngine;

/// <summary>
/// A unit that walks straight to a point at its speed and is told when it arrives.
/// </summary>
public class MoveUnit : MonoBehaviour {

    public float speed;

    #region Values.

    Vector3 point;
    bool moving;

    #endregion

    protected virtual void Start() {
    }

    void Update() {
        if ( moving ) {
            Vector3 way = point - transform.position;
            float length = (float)System.Math.Sqrt( way.x * way.x + way.y * way.y + way.z * way.z );
            float step = speed * Time.deltaTime;
            if ( step >= length ) {
                transform.position = point;
                moving = false;
                MoveFinished();
            } else {
                transform.position += way * ( step / length );
            }
        }
    }

    public void MoveTo( Vector3 p ) {
        point = p;
        moving = true;
    }

    protected virtual void MoveFinished() {
    }

}
