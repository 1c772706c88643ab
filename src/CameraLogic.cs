using UnityEngine;

/// <summary>
/// 相机逻辑: how a camera moves while this logic is active on it; mShakeOffset shakes it and
/// mWeight ranks the logic against others.
/// </summary>
public abstract class CameraLogic : LogicBase
{
    protected GameCamera mAttachCamera;
    protected ECamLogicType mCamLogicType;
    protected Vector3 mShakeOffset = Vector3.zero;
    protected float mWeight = 1f;

    public void Active(GameCamera camera)
    {
        mAttachCamera = camera;
        Init();
        OnActive();
    }

    public void Deactive()
    {
        OnDeactive();
        Destroy();
    }

    /// <summary>
    /// Takes over where the camera data that another logic left says.
    /// </summary>
    public virtual void PostCameraData(ParamTable pt)
    {
    }

    protected virtual void OnActive()
    {
    }

    protected virtual void OnDeactive()
    {
    }
}
