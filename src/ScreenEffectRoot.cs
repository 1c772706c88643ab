/*
 * Owns one root object that effects are instantiated under, plus the list of effects still
 * showing. Init must run first, or CreateScreenEffect has no root. CreateScreenEffect plays an
 * effect and lists it once if it produced an object. Update, called each frame, drops every effect
 * that reports it ended. Destroy stops them all and removes the root.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 屏幕特效根节点: holds the effects being shown and ends each after its time.
/// </summary>
public class ScreenEffectRoot
{
    private GameObject mRoot;
    private List<ScreenEffect> mPlayingList = new List<ScreenEffect>();

    public void Init()
    {
        mRoot = new GameObject("ScreenEffectRoot");
    }

    public void CreateScreenEffect(ScreenEffect effect)
    {
        effect.Play(mRoot.transform);
        // Replaying a listed effect restarts its time without adding it twice.
        if (effect.pIsPlaying && !mPlayingList.Contains(effect))
        {
            mPlayingList.Add(effect);
        }
    }

    public void Update(float deltaTime)
    {
        // Walking backwards lets RemoveAt run without skipping the entry that moves into the freed
        // slot.
        for (int i = mPlayingList.Count - 1; i >= 0; i--)
        {
            if (!mPlayingList[i].Update(deltaTime))
            {
                mPlayingList.RemoveAt(i);
            }
        }
    }

    public void Destroy()
    {
        for (int i = 0; i < mPlayingList.Count; i++)
        {
            mPlayingList[i].Stop();
        }
        mPlayingList.Clear();
        Object.Destroy(mRoot);
        mRoot = null;
    }
}
