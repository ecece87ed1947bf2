/*
 * Sets its text once at start to the localized level word, a space and the current level number.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUINumberLevel : MonoBehaviour {

    public Text num;

	void Start () {
        num.text = Localization.GetText( "LEVEL" ) + " " + Scenes.GetNomberLevel().ToString();
	}

}
