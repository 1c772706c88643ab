using UnityEngine;

/// <summary>
/// 粒子工具
/// </summary>
public static class ParticleUtil
{
    /// <summary>
    /// How long the particle systems at and under the transform play: the longest of them.
    /// </summary>
    public static float GetPSPlayTime(Transform root)
    {
        float time = 0f;
        foreach (ParticleSystem ps in root.GetComponentsInChildren<ParticleSystem>(true))
        {
            time = Mathf.Max(time, ps.duration);
        }
        return time;
    }
}
