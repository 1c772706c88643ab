/*
 * Drives one reusable particle effect. InitEffect configures it while it is hidden, PlayEffect
 * shows and starts it, and StopEffect hands its transform back to SpawnManager. A non-looping
 * effect ends itself through DelayRecycle after the duration ParticleUtil reports, while a looping
 * one plays until StopEffect is called from outside. InitEffect must come before PlayEffect,
 * because it sets the loop flag, target position and timing that PlayEffect reads.
 */
using UnityEngine;
using System.Collections;

public class EffectItem : MonoBehaviour 
{
    private ParticleSystem[] mParticles;
    private string mEffectId = string.Empty;

    private bool mIsAsChild;
    private bool mIsLoop;

    private Vector3 mTargetPos = Vector3.zero;
    private bool mIsPlaying;

    /// <summary>
    /// -1 means the duration has not been measured yet. InitEffect resets it, and DelayRecycle
    /// fills it in on the first play after that.
    /// </summary>
    private float mEffectTime = -1;

    public bool pIsPlaying { get { return mIsPlaying; } }
    /// <summary>
    /// 设置特效数据
    /// </summary>
    /// <param name="effectId">特效表ID</param>
    /// <param name="pos"></param>
    /// <param name="loop"></param>
    /// <param name="isAsChild"></param>
    public void InitEffect(string effectId,Vector3 pos, bool loop = false, bool isAsChild = true)
    {
        gameObject.SetActive(false);
        mEffectId = effectId;
        mIsAsChild = isAsChild;
        mTargetPos = pos;
        mIsLoop = loop;
        mEffectTime = -1;
        if (mParticles == null)
        {
            // The lookup is done once and kept while the item is reused. Passing true also
            // collects particle systems on inactive children, which is needed because the object
            // was just deactivated.
            mParticles = gameObject.GetComponentsInChildren<ParticleSystem>(true);
            if (mParticles == null)
            {
                Logger.Error("Missing Particles");
                return;
            }
        }

        foreach (var pitem in mParticles)
        {
            pitem.loop = loop;
        }
    }

    public void PlayEffect()
    {
        gameObject.SetActive(true);
        if (mParticles != null)
        {
            for (int i = 0; i < mParticles.Length; i++)
            {
                mParticles[i].Play();
            }
        }

        if (!mIsAsChild)
        {
            transform.position = mTargetPos;
        }

        if (!mIsLoop)
        {
            // Stopping earlier coroutines first keeps a replay from being despawned by the timer
            // of the previous play.
            StopAllCoroutines();
            StartCoroutine(DelayRecycle());
        }

        mIsPlaying = true;
    }

    public void StopEffect()
    {
        mIsPlaying = false;
        SpawnManager.Instance.DespawnEffect(transform);
    }

    IEnumerator DelayRecycle()
    {
        if (mEffectTime == -1)
        {
            mEffectTime = ParticleUtil.GetPSPlayTime(transform);
            if (Mathf.Approximately(mEffectTime, 0))
            {
                // A zero duration has nothing to wait for: the item is despawned a frame later,
                // once PlayEffect has marked it as playing.
                yield return null;
            }
        }

        yield return new WaitForSeconds(mEffectTime);
        StopEffect();
    }

    public string GetEffectId()
    {
        return mEffectId;
    }

    public bool GetIsChild()
    {
        return mIsAsChild;
    }
}
