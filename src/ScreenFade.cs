using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Fades the screen out, then loads the named scene.
/// </summary>
public class ScreenFade : MonoBehaviour {

    #region Const.

    const float FADE_TIME = 0.5f;

    #endregion

    #region Values.

    string sceneName;
    float timer;

    #endregion

    public static void SwitchScene( string name ) {
        SwitchScene( name, false );
    }

    /// <summary>
    /// stopMusic: the scene to come plays music of its own (a level, the final and demo screens,
    /// the menu after the language screen), so the music fades out with the screen.
    /// </summary>
    public static void SwitchScene( string name, bool stopMusic ) {
        if ( stopMusic ) {
            ControllerMusic.StopSmooth();
        }
        ScreenFade fade = new GameObject( "ScreenFade" ).AddComponent<ScreenFade>();
        fade.sceneName = name;
    }

    void Update() {
        if ( ( timer += Time.deltaTime ) >= FADE_TIME ) {
            SceneManager.LoadScene( sceneName );
            Destroy( gameObject );
        }
    }

}
