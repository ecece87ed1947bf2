using UnityEngine;

/// <summary>
/// A button on a collider: the engine's mouse messages drive it; a click raises eventPushOnButton
/// unless the button is blocked.
/// </summary>
public class MGUIButton : MonoBehaviour {

    public int ButtonID;
    public bool BlockButton;

    public event EventHandlerMGUIButton eventPushOnButton;

    protected virtual void Start() {
    }

    protected virtual void Update() {
    }

    public virtual void CursorOnButton() {
    }

    public virtual void CursorOutButton() {
    }

    void OnMouseEnter() {
        CursorOnButton();
    }

    void OnMouseExit() {
        CursorOutButton();
    }

    void OnMouseUpAsButton() {
        if ( !BlockButton && eventPushOnButton != null ) {
            eventPushOnButton( this );
        }
    }

}
