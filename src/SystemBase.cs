/// <summary>
/// 系统基类: SystemManager calls the public methods in its fixed order; each calls the hook that a
/// system overrides.
/// </summary>
public class SystemBase
{
    /// <summary>
    /// Each public entry only forwards to its protected virtual hook. The base hooks are empty, so
    /// a system overrides just the ones it needs.
    /// </summary>
    public void Init()
    {
        OnInit();
    }

    public void Update(float deltaTime)
    {
        OnSystemUpdate(deltaTime);
    }

    public void FixedUpdate(float deltaTime)
    {
        OnSystemFixedUpdate(deltaTime);
    }

    public void LateUpdate(float deltaTime)
    {
        OnSystemLateUpdate(deltaTime);
    }

    public void Destroy()
    {
        OnSystemDestroy();
    }

    public void OnLevelGoingUnload()
    {
        OnSystemLevelGoingUnload();
    }

    public void OnLevelWasLoaded(int levelId)
    {
        OnSystemLevelWasLoaded(levelId);
    }

    public void OnApplicationFocus(bool focus)
    {
        OnSystemApplicationFocus(focus);
    }

    /// <summary>
    /// Nothing here guards against a second Init, so each call runs OnInit again.
    /// </summary>
    protected virtual void OnInit()
    {
    }

    /// <summary>
    /// Overrides such as RoleService's call this base first, which does nothing but keeps the chain
    /// intact.
    /// </summary>
    protected virtual void OnSystemUpdate(float deltaTime)
    {
    }

    protected virtual void OnSystemFixedUpdate(float deltaTime)
    {
    }

    protected virtual void OnSystemLateUpdate(float deltaTime)
    {
    }

    protected virtual void OnSystemDestroy()
    {
    }

    protected virtual void OnSystemLevelGoingUnload()
    {
    }

    protected virtual void OnSystemLevelWasLoaded(int levelId)
    {
    }

    protected virtual void OnSystemApplicationFocus(bool focus)
    {
    }
}
