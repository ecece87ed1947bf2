/*
 * Sets the localized back button label at start, and Back returns to the menu scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class SceneDemoSpecialScreen : MonoBehaviour
{
	public Text buttonBack;
	// Use this for initialization
	void Start ()
	{
		buttonBack.text = Localization.GetText("BACK");
	}
	
	public void Back(){
		ScreenFade.SwitchScene(Scenes.NameMenu);
	}
}
