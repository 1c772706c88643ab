using UnityEngine;

/// <summary>
/// 游戏相机: the scene's camera and the logic that moves it.
/// </summary>
public class GameCamera
{
    public Camera pCamera;

    private CameraLogic mLogic;

    public GameCamera(Camera camera)
    {
        pCamera = camera;
    }

    /// <summary>
    /// Ends the logic that moves the camera now and starts the given one (none for null).
    /// </summary>
    public void SetLogic(CameraLogic logic)
    {
        if (mLogic != null)
        {
            mLogic.Deactive();
        }
        mLogic = logic;
        if (mLogic != null)
        {
            mLogic.Active(this);
        }
    }

    public void Update(float deltaTime)
    {
        if (mLogic != null)
        {
            mLogic.Update(deltaTime);
        }
    }
}
