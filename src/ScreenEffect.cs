using UnityEngine;

/// <summary>
/// 屏幕特效: shows the prefab at its path under the root for its time, then ends. The time runs
/// scaled, or unscaled where its table says so.
/// </summary>
public class ScreenEffect
{
    private uint mEffectId;
    private float mEffectTime;
    private string mEffectPath;
    private float mZDepth;
    private bool mUnscaleTime;
    private string mEffectAudio;
    private float mPlayedTime;
    private GameObject mEffectObject;

    public uint pEffectId
    {
        get
        {
            return mEffectId;
        }
        set
        {
            mEffectId = value;
        }
    }

    public bool pIsPlaying
    {
        get
        {
            return mEffectObject != null;
        }
    }

    public void Init(ParamTable param)
    {
        mEffectTime = param.GetFloat(ScreenEffectManager.EFFECT_TABLE_CFG.EFFECT_TIME);
        mEffectPath = param.GetString(ScreenEffectManager.EFFECT_TABLE_CFG.EFFECT_PATH);
        mZDepth = param.GetFloat(ScreenEffectManager.EFFECT_TABLE_CFG.EFFECT_Z_DEPTH);
        mUnscaleTime = param.GetBool(ScreenEffectManager.EFFECT_TABLE_CFG.EFFECT_UNSCALE_TIME);
        mEffectAudio = param.GetString(ScreenEffectManager.EFFECT_TABLE_CFG.EFFECT_AUDIO_PATH);
    }

    /// <summary>
    /// Playing again while shown starts the time over on the same object.
    /// </summary>
    public void Play(Transform root)
    {
        mPlayedTime = 0f;
        if (!string.IsNullOrEmpty(mEffectAudio))
        {
            AudioManager.Instance.PlayAudio(mEffectAudio, root);
        }
        if (mEffectObject == null)
        {
            GameObject prefab = Resources.Load<GameObject>(mEffectPath);
            if (prefab == null)
            {
                Logger.Error("Missing screen effect " + mEffectPath);
                return;
            }
            mEffectObject = Object.Instantiate(prefab, root);
            mEffectObject.transform.localPosition = new Vector3(0f, 0f, mZDepth);
        }
    }

    /// <summary>
    /// Returns false once the effect has ended.
    /// </summary>
    public bool Update(float deltaTime)
    {
        if (mEffectObject == null)
        {
            return false;
        }
        mPlayedTime += mUnscaleTime ? Time.unscaledDeltaTime : deltaTime;
        if (mPlayedTime >= mEffectTime)
        {
            Stop();
            return false;
        }
        return true;
    }

    public void Stop()
    {
        if (mEffectObject != null)
        {
            Object.Destroy(mEffectObject);
            mEffectObject = null;
        }
    }
}
