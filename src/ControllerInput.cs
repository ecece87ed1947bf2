using UnityEngine;

/// <summary>
/// A key or mouse press this frame, unless Clear has taken the rest of this frame's input.
/// </summary>
public static class ControllerInput {

    static int clearedFrame = -1;

    public static bool AnyKey {
        get { return Input.anyKeyDown && clearedFrame != Time.frameCount; }
    }

    public static bool Push {
        get { return AnyKey; }
    }

    public static void Clear() {
        clearedFrame = Time.frameCount;
    }

}
