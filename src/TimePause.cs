/// <summary>
/// The game's pause.
/// </summary>
public static class TimePause {

    public static bool Pause;

}
