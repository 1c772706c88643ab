/// <summary>
/// 非MonoBehaviour单例: made on first use.
/// </summary>
public class SingletonNoMono<T> where T : class, new()
{
    private static object mLock = new object();
    /// <summary>
    /// A static field of a generic class is separate for each T, so each closed type keeps its own
    /// instance.
    /// </summary>
    private static T mInstance = null;

    public static T Instance
    {
        get
        {
            // The lock keeps concurrent first calls from creating two instances, and each later
            // call takes it too.
            lock (mLock)
            {
                if (mInstance == null)
                {
                    mInstance = new T();
                }
                return mInstance;
            }
        }
    }
}
