using UnityEngine;

/// <summary>
/// The scene's one music player: the level's end and time-out clips, and a smooth stop.
/// </summary>
public class ControllerMusic : MonoBehaviour {

    #region Inspector.

    [SerializeField] public AudioClip clipWin;
    [SerializeField] public AudioClip clipGameOver;
    [SerializeField] public AudioClip clipTimeOver;

    #endregion

    #region Values.

    AudioSource source;
    bool stopSmooth;

    static ControllerMusic _this;

    #endregion

    void Awake() {
        _this = this;
        source = GetComponent<AudioSource>();
    }

    void OnDestroy() {
        _this = null;
    }

    void Update() {
        if ( stopSmooth ) {
            if ( ( source.volume -= Time.deltaTime ) <= 0f ) {
                source.Stop();
                stopSmooth = false;
            }
        }
    }

    void PlayClip( AudioClip clip ) {
        stopSmooth = false;
        source.volume = 1f;
        source.clip = clip;
        source.Play();
    }

    /// <summary>
    /// Each call does nothing in a scene without a music player.
    /// </summary>
    public static void StopSmooth() {
        if ( _this != null ) _this.stopSmooth = true;
    }

    public static void Win() {
        if ( _this != null ) _this.PlayClip( _this.clipWin );
    }

    public static void GameOver() {
        if ( _this != null ) _this.PlayClip( _this.clipGameOver );
    }

    public static void TimeOver() {
        if ( _this != null ) _this.PlayClip( _this.clipTimeOver );
    }

}
