/*
 * Owns the single main camera, made in OnInit on a new GameObject and wrapped in a GameCamera.
 * Each late update passes the frame's delta to it, and teardown clears its logic before destroying
 * the camera's object.
 */
using UnityEngine;

/// <summary>
/// 相机管理: the main camera, moved by its logic after everything else in a frame.
/// </summary>
public class CameraManager : SystemBase
{
    private static readonly CameraManager mInstance = new CameraManager();

    private GameCamera mMainCamera;

    public static CameraManager Instance
    {
        get
        {
            return mInstance;
        }
    }

    /// <summary>
    /// Null until OnInit has run.
    /// </summary>
    public GameCamera pMainCamera
    {
        get
        {
            return mMainCamera;
        }
    }

    protected override void OnInit()
    {
        base.OnInit();
        mMainCamera = new GameCamera(new GameObject("MainCamera").AddComponent<Camera>());
    }

    protected override void OnSystemLateUpdate(float deltaTime)
    {
        base.OnSystemLateUpdate(deltaTime);
        mMainCamera.Update(deltaTime);
    }

    protected override void OnSystemDestroy()
    {
        base.OnSystemDestroy();
        mMainCamera.SetLogic(null);
        Object.Destroy(mMainCamera.pCamera.gameObject);
    }
}
