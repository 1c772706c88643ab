/// <summary>
/// 逻辑基类: a piece of behaviour that its owner starts, updates and ends.
/// </summary>
public class LogicBase
{
    public void Init()
    {
        OnLogicInit();
    }

    public void Update(float deltaTime)
    {
        OnLogicUpdate(deltaTime);
    }

    public void Destroy()
    {
        OnLogicDestroy();
        OnDestroy();
    }

    protected virtual void OnLogicInit()
    {
    }

    protected virtual void OnLogicUpdate(float deltaTime)
    {
    }

    protected virtual void OnLogicDestroy()
    {
    }

    protected virtual void OnDestroy()
    {
    }
}
