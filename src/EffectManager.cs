/// <summary>
/// 特效管理: owns the screen-effect root for the systems' lifetime.
/// </summary>
public class EffectManager : SystemBase
{
    private static readonly EffectManager mInstance = new EffectManager();

    public static EffectManager Instance
    {
        get
        {
            return mInstance;
        }
    }

    protected override void OnInit()
    {
        base.OnInit();
        ScreenEffectManager.Instance.CreateScreenEffectRoot();
    }

    protected override void OnSystemDestroy()
    {
        base.OnSystemDestroy();
        ScreenEffectManager.Instance.ReleaseScreenEffect();
    }

    public ScreenEffect CreateScreenEffect(uint effectId)
    {
        return ScreenEffectManager.Instance.CreateScreenEffect(effectId);
    }
}
