using UnityEngine;

/// <summary>
/// The game's start, on the first scene: opens level 1 on a new profile, then goes on to the
/// language screen when it is due, else to the menu.
/// </summary>
public class GameInitializing : MonoBehaviour {

    /// <summary>
    /// Set when the game quits from the store block.
    /// </summary>
    public static bool firstQuit;

    void Start() {
        if ( !Profile.GetLineBool( Profile.Keys.LevelOpen, true )[0] ) {
            Profile.SetLineBool( Profile.Keys.LevelOpen, 0, true, 40, true );
        }
        if ( SceneSelectLanguage.IsLoadScene() ) {
            ScreenFade.SwitchScene( Scenes.NameSceneSelectLanguage );
        } else {
            ScreenFade.SwitchScene( Scenes.NameMenu );
        }
    }

}
