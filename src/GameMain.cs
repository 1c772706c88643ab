using UnityEngine;

/// <summary>
/// 游戏入口: the object that the start scene holds. It starts every system and forwards the
/// engine's frames to SystemManager.
/// </summary>
public class GameMain : MonoBehaviour
{
    void Awake()
    {
        SystemManager.Instance.Initialize();
    }

    void Update()
    {
        SystemManager.Instance.Update(Time.deltaTime);
    }

    void FixedUpdate()
    {
        SystemManager.Instance.FixedUpdate(Time.fixedDeltaTime);
    }

    void LateUpdate()
    {
        SystemManager.Instance.LateUpdate(Time.deltaTime);
    }

    void OnApplicationFocus(bool focus)
    {
        SystemManager.Instance.OnApplicationFocus(focus);
    }

    void OnDestroy()
    {
        SystemManager.Instance.Destroy();
    }
}
