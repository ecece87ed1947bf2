/*
 * Spawns a fireworks prefab and plays the boom clips at a random point on a repeating random delay
 * of 0.5 to 1.2 seconds. Because timer starts at zero, the first burst comes on the first frame.
 */
using UnityEngine;

public class FxFireworksOnScreen : MonoBehaviour {

    #region Inspector.

    [SerializeField] public GameObject prefFireworks;
    [SerializeField] public AudioClip[] clipBoom;

    #endregion

    #region Values.

    float timer;

    #endregion

    void Update () {
	    if ( ( timer -= Time.deltaTime ) <= 0f ) {
            Add( GetRnd() );
            timer = Random.Range( 0.5f, 1.2f );
	    }
	}

    Vector3 GetRnd() {
        // x is picked in -6..6 and z in -5..5, always at height 3.
        return new Vector3( Random.Range( -6f, 6f ), 3f, Random.Range( -5f, 5f ) );
    }

    void Add( Vector3 pos ) {
        Sound.Play( clipBoom );
        Instantiate( prefFireworks, pos, new Quaternion() );
    }
	
}
