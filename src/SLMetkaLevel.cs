/*
 * Sets this object's UI Image sprite from the saved progress flags at index ButtonID, choosing
 * between locked, completed, completed fast, and open but not completed. The not-completed check
 * runs last, so it overrides either completed sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class SLMetkaLevel : MonoBehaviour
{
    public int ButtonID;

    public Sprite matEndLevel;
    public Sprite matMaxEndLevel;
    public Sprite matCloseLevel;
    public Sprite matNotEndLevel;

    void Start()
    {
        // Expects an Image component on this same GameObject.
        Image image = gameObject.GetComponent<Image>();

        if (Profile.GetLineBool(Profile.Keys.LevelOpen, true)[ButtonID])
        {
            if (Profile.GetLineBool(Profile.Keys.LevelFastEnd, true)[ButtonID])
            {
                image.sprite = matMaxEndLevel;
            }
            else
            {
                image.sprite = matEndLevel;
            }
            if (!Profile.GetLineBool(Profile.Keys.LevelEnd, true)[ButtonID])
            {
                image.sprite = matNotEndLevel;
            }
        }
        else
        {
            image.sprite = matCloseLevel;
        }
    }
}
