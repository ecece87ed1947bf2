/// <summary>
/// Mail jobs: the tutorial shows one of them until its help mode is turned off.
/// </summary>
public static class ControllerJobMail {

    static JobMail mailInHelp;

    public static void ShowInHelp( JobMail mail ) {
        mailInHelp = mail;
        mail.gameObject.SetActive( true );
    }

    public static void HelpModeOff() {
        mailInHelp = null;
    }

}
