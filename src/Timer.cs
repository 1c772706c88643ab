public delegate void OnTimeFinishCallBack(ParamTable param);

public delegate void OnTimeIntervalCallBack(ParamTable param);

/// <summary>
/// 计时器: counts the time that its owner hands to Update. At its total time it stops and calls
/// its finish callback once; while it runs, the interval callback comes every interval.
/// </summary>
public class Timer
{
    private float mTotalTime;
    private float mTime;
    private float mInterval;
    private float mIntervalTime;
    private bool mIsRunning;
    private bool mIsFinish;
    private OnTimeFinishCallBack mOnFinish;
    private OnTimeIntervalCallBack mOnInterval;
    private ParamTable mParam;

    public bool pIsFinish
    {
        get
        {
            return mIsFinish;
        }
    }

    /// <summary>
    /// A timer that runs from now.
    /// </summary>
    public static Timer CreateTimer(float totalTime, OnTimeFinishCallBack onFinish, ParamTable param = null)
    {
        Timer timer = new Timer();
        timer.mTotalTime = totalTime;
        timer.mOnFinish = onFinish;
        timer.mParam = param;
        timer.Start();
        return timer;
    }

    public void SetTotalTime(float totalTime)
    {
        mTotalTime = totalTime;
    }

    public void SetIntervalCallback(float interval, OnTimeIntervalCallBack onInterval)
    {
        mInterval = interval;
        mOnInterval = onInterval;
    }

    public void Start()
    {
        mIsRunning = true;
    }

    /// <summary>
    /// Counts from nothing again and runs.
    /// </summary>
    public void Reset()
    {
        mTime = 0f;
        mIntervalTime = 0f;
        mIsFinish = false;
        mIsRunning = true;
    }

    public void Destroy()
    {
        mIsRunning = false;
        mOnFinish = null;
        mOnInterval = null;
    }

    public void Update(float deltaTime)
    {
        if (!mIsRunning)
        {
            return;
        }
        mTime += deltaTime;
        mIntervalTime += deltaTime;
        if (mOnInterval != null && mInterval > 0f && mIntervalTime >= mInterval)
        {
            mIntervalTime -= mInterval;
            mOnInterval(mParam);
        }
        if (mTime >= mTotalTime)
        {
            mIsRunning = false;
            mIsFinish = true;
            if (mOnFinish != null)
            {
                mOnFinish(mParam);
            }
        }
    }
}
