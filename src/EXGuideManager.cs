using UnityEngine;

/// <summary>
/// 新手引导(残)
/// </summary>
public class EXGuideManager : SystemBase
{
    public EXGuideManager() { }
    /// <summary>
    /// 对象锁
    /// </summary>
    private static object mLock = new object();
    /// <summary>
    /// 管理类实例
    /// </summary>
    private static EXGuideManager mInstance = null;
    /// <summary>
    /// 获取管理类实例方法
    /// </summary>
    public static EXGuideManager Instance
    {
        get
        {
            // The lock keeps two threads from each creating an instance.
            lock (mLock)
            {
                if (mInstance == null)
                {
                    mInstance = new EXGuideManager();
                }
                return mInstance;
            }
        }
    }
    /// <summary>
    /// 初始化
    /// </summary>
    protected override void OnInit()
    {
        base.OnInit();
    }
    /// <summary>
    /// 刷新
    /// </summary>
    /// <param name="deltaTime"></param>
    protected override void OnSystemUpdate(float deltaTime)
    {
        base.OnSystemUpdate(deltaTime);
    }

    /// <summary>
    /// 是否通关
    /// </summary>
    /// <returns></returns>
    public bool IsAllFinish()
    {
        PassDataHandle pd = DataCenter.Instance.PassData;
        if (pd.PassInfo[0] > 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
}
