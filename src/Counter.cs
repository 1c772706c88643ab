/// <summary>
/// 计数器: counts AddCount over a window that starts with the first count; when the window ends
/// it hands the count ("Count") to its callback, and counts again after Reactive.
/// </summary>
public class Counter
{
    private float mWindow;
    private float mTime;
    private int mCount;
    private bool mIsCounting;
    private bool mIsDone;
    private OnTimeFinishCallBack mOnFinish;

    public static Counter CreateCounter(float window, OnTimeFinishCallBack onFinish)
    {
        Counter counter = new Counter();
        counter.mWindow = window;
        counter.mOnFinish = onFinish;
        return counter;
    }

    public void AddCount()
    {
        if (!mIsDone)
        {
            mIsCounting = true;
            mCount++;
        }
    }

    public void Update(float deltaTime)
    {
        if (!mIsCounting)
        {
            return;
        }
        mTime += deltaTime;
        if (mTime >= mWindow)
        {
            mIsCounting = false;
            mIsDone = true;
            ParamTable param = new ParamTable();
            param.SetInt32("Count", mCount);
            mOnFinish(param);
        }
    }

    public void Reactive()
    {
        mTime = 0f;
        mCount = 0;
        mIsDone = false;
    }
}
