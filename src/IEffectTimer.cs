using UnityEngine;

/// <summary>
/// 特效计时: an effect that puts itself away some time after it was called.
/// </summary>
public interface IEffectTimer
{
    void SetRecoverTime(Transform sender, float recoverTm, bool isChild);

    void CallRecoverEffect();
}
