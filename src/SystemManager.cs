/*
 * Keeps an ordered list of SystemBase singletons and fans every lifecycle call out to them in that
 * order. Initialize configures the screen and application, loads global data, registers the
 * systems, then initialises each one. The Update, FixedUpdate, LateUpdate, level and focus methods
 * each loop over the same list. Destroy tears every system down and empties the list, after which
 * all the loops do nothing until Initialize runs again.
 */
using System.Collections.Generic;
using UnityEngine;

public class SystemManager : SingletonNoMono<SystemManager>
{
    /// <summary>
    /// The order of registration is the order of every Init, update and notification call.
    /// </summary>
    private List<SystemBase> mSystemList;

    /// <summary>
    /// Last focus state received through OnApplicationFocus; false until the first focus event
    /// arrives.
    /// </summary>
    private bool mFocus = false;

    public SystemManager()
    {
        mSystemList = new List<SystemBase>();
    }

    public void Initialize()
    {
        // Screen and application settings are applied before any system is created or initialised.
        SetResolution();

        GameCommand.GetGameGlobalData();

        CreateSystem();
        InitSystem();
    }

    public void Destroy()
    {
        DestroySystem();
    }

    public void Update(float deltaTime)
    {
        UpdateSystem(deltaTime);
    }

    public void FixedUpdate(float deltaTime)
    {
        FixedUpdateSystem(deltaTime);
    }
    public void LateUpdate(float deltaTime)
    {
        LateUpdateSystem(deltaTime);
    }

    public void OnLevelGoingUnload()
    {
        SystemLevelGoingUnload();
    }

    public void OnLevelWasLoaded(int levelId)
    {
        SystemLevelWasLoaded(levelId);
    }

    public void OnApplicationFocus(bool focus)
    {
        mFocus = focus;
        OnSystemApplicationFocus(focus);
    }

    public bool GetApplicationFocus()
    {
        return mFocus;
    }

    private void InitSystem()
    {
        for (int i = 0; i < mSystemList.Count; i++)
        {
            mSystemList[i].Init();
        }
    }

    private void DestroySystem()
    {
        for (int i = 0; i < mSystemList.Count; i++)
        {
            mSystemList[i].Destroy();
        }

        // Clearing after the Destroy loop means later update calls iterate over nothing instead of
        // reaching destroyed systems.
        ClearSystemBase();
    }

    private void UpdateSystem(float deltaTime)
    {
        for (int i = 0; i < mSystemList.Count; i++)
        {
            mSystemList[i].Update(deltaTime);
        }
    }

    private void FixedUpdateSystem(float deltaTime)
    {
        for (int i = 0; i < mSystemList.Count; i++)
        {
            mSystemList[i].FixedUpdate(deltaTime);
        }
    }

    private void LateUpdateSystem(float deltaTime)
    {
        for (int i = 0; i < mSystemList.Count; i++)
        {
            mSystemList[i].LateUpdate(deltaTime);
        }
    }

    private void SystemLevelGoingUnload()
    {
        for (int i = 0; i < mSystemList.Count; i++)
        {
            mSystemList[i].OnLevelGoingUnload();
        }

        // Pools are released only after every system has been told that the level is unloading.
        MonoSingleton<PoolsManager>.Instance.ReleasePools();
    }

    private void SystemLevelWasLoaded(int levelId)
    {
        for (int i = 0; i < mSystemList.Count; i++)
        {
            mSystemList[i].OnLevelWasLoaded(levelId);
        }
    }

    private void OnSystemApplicationFocus(bool focus)
    {
        for (int i = 0; i < mSystemList.Count; i++)
        {
            mSystemList[i].OnApplicationFocus(focus);
        }
    }

    private void CreateSystem()
    {
        AddSystemBase(AudioManager.Instance);
        AddSystemBase(RenderTextureManager.Instance);

        AddSystemBase(PurchaseManager.Instance);
        AddSystemBase(UIManager.Instance);

        AddSystemBase(SpawnManager.Instance);
        AddSystemBase(RoleService.Instance);

        AddSystemBase(CameraManager.Instance);
        AddSystemBase(EXGuideManager.Instance);
        AddSystemBase(CfgCollectorManager.Instance);

        AddSystemBase(TutorialManager.Instance);
        AddSystemBase(GameSceneManager.Instance);
        AddSystemBase(GameStateManager.Instance);
        AddSystemBase(EnvironmentManager.Instance);
        AddSystemBase(ScreenEffectManager.Instance);
        
        AddSystemBase(EffectManager.Instance);
        AddSystemBase(HttpRequestManager.Instance);
        AddSystemBase(QualityHelper.Instance);

        AddSystemBase(EnergyManager.Instance);
        AddSystemBase(EggsCountdownTime.Instance);
        AddSystemBase(InputFeedback.Instance);

        // EventRemoteManager is registered only on the mobile platform, so there it comes last in
        // the list and elsewhere it is absent.
        if (SystemCaller.Instance.GamePlatform() == (int)E_PLATFORM.MOBILE)
        {
            AddSystemBase(EventRemoteManager.Instance);
        }
    }

    /// <summary>
    /// Skips a system that is already present, so each instance receives each call at most once per
    /// loop.
    /// </summary>
    private void AddSystemBase(SystemBase sb)
    {
        if (!mSystemList.Contains(sb))
        {
            mSystemList.Add(sb);
        }
    }

    /// <summary>
    /// If the system is already present, it is removed and the recursive call then finds it missing
    /// and inserts it at index 0, so it ends up first and appears only once.
    /// </summary>
    private void InsertSystemBaseAtTop(SystemBase sb)
    {
        if (!mSystemList.Contains(sb))
        {
            mSystemList.Insert(0, sb);
        }
        else
        {
            RemoveSystemBase(sb);
            InsertSystemBaseAtTop(sb);
        }
    }

    private void RemoveSystemBase(SystemBase sb)
    {
        if (mSystemList.Contains(sb))
        {
            mSystemList.Remove(sb);
        }
    }

    private void ClearSystemBase()
    {
        mSystemList.Clear();
    }

    private void SetResolution()
    {
        //运行时强制横屏
        UnityEngine.Screen.autorotateToLandscapeLeft = false;
        UnityEngine.Screen.autorotateToLandscapeRight = false;
        UnityEngine.Screen.autorotateToPortrait = false;
        UnityEngine.Screen.autorotateToPortraitUpsideDown = false;
        UnityEngine.Screen.orientation = ScreenOrientation.LandscapeLeft;
        // Keeps the display from sleeping and runs it full screen.
        UnityEngine.Screen.sleepTimeout = SleepTimeout.NeverSleep;
        UnityEngine.Screen.fullScreen = true;

        // Targets 60 frames per second and keeps the application running while it is in the
        // background.
        Application.targetFrameRate = 60;
        Application.runInBackground = true;
    }
}
