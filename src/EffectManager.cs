using UnityEngine;

/// <summary>
/// 特效管理: owns the screen-effect root for the systems' lifetime, and plays the effects of the
/// run: each is shown at its place (or on its parent) for its time, or until stopped when it loops.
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

    public EffectItem PlayEffect(Transform parent, string effectId, bool loop = false, bool isAsChild = true)
    {
        return Play(effectId, isAsChild ? parent : null, parent.position, loop);
    }

    public EffectItem PlayEffect(Vector3 pos, string effectId, bool loop = false, bool isAsChild = false)
    {
        return Play(effectId, null, pos, loop);
    }

    public void StopEffect(EffectItem effect)
    {
        if (effect != null)
        {
            effect.StopEffect();
        }
    }

    public void ShowAmazing()
    {
        ScreenEffectManager.Instance.ShowAmazing();
    }

    private EffectItem Play(string effectId, Transform parent, Vector3 pos, bool loop)
    {
        EffectItem effect = SpawnManager.Instance.SpawnEffect(effectId).GetComponent<EffectItem>();
        effect.InitEffect(effectId, pos, loop, parent != null);
        if (parent != null)
        {
            effect.transform.SetParent(parent, false);
            effect.transform.localPosition = Vector3.zero;
        }
        effect.PlayEffect();
        return effect;
    }

    public ScreenEffect CreateScreenEffect(uint effectId)
    {
        return ScreenEffectManager.Instance.CreateScreenEffect(effectId);
    }
}
