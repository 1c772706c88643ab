using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 界面特效: a UI effect shown under a place until it is stopped by its id.
/// </summary>
public class MiscUIAnimationManager : SingletonNoMono<MiscUIAnimationManager>
{
    private Dictionary<int, GameObject> mEffects = new Dictionary<int, GameObject>();
    private int mLastId;

    public int PlayEffect(string effectName, Transform parent)
    {
        GameObject effect = new GameObject(effectName);
        effect.transform.SetParent(parent, false);
        mEffects[++mLastId] = effect;
        return mLastId;
    }

    public void StopEffect(int id)
    {
        GameObject effect;
        if (mEffects.TryGetValue(id, out effect))
        {
            mEffects.Remove(id);
            Object.Destroy(effect);
        }
    }
}
