/// <summary>
/// The semaphore job; IsTrain tells whether a train stands at it.
/// </summary>
public class JobSimaphore : Job {

    public static bool IsTrain;

}
