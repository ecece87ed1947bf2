/*
 * Shows the language prompt and marks this scene as seen in the profile. A flag click stores the
 * chosen index and fades to the menu. IsLoadScene reports true only in a multi-language build that
 * has not yet marked the scene as seen.
 */
using UnityEngine;
using UnityEngine.UI;

public class SceneSelectLanguage : MonoBehaviour
{
    public Text text;
    private bool isClick;

    void Start()
    {
        text.text = Localization.GetText("SEL-LANG");
        Profile.SetBool(Profile.Keys.MultilanguageShowSelectScene, true, false);
    }

    public void ClickOnFalg(int id)
    {
        if (!isClick)
        {
            // isClick stops repeated clicks during the fade from storing another language or
            // restarting the scene switch.
            isClick = true;
            Profile.SetInt(Profile.Keys.MultilanguageTicLang, id, false);
            ScreenFade.SwitchScene(Scenes.NameMenu, true);
        }
    }

    public static bool IsLoadScene()
    {
        bool showIt = Profile.GetBool(Profile.Keys.MultilanguageShowSelectScene, false);
        if (Localization.IsMultiLangBuild() && !showIt)
        {
            return true;
        }
        return false;
    }
}
