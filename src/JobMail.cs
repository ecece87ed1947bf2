/// <summary>
/// A mail job.
/// </summary>
public class JobMail : Job {
}
