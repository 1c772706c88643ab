using UnityEngine;

/// <summary>
/// 时间管理: pauses and resumes the game's time.
/// </summary>
public class TimeManager : SingletonNoMono<TimeManager>
{
    public static float deltaTime
    {
        get
        {
            return Time.deltaTime;
        }
    }

    public void GamePause()
    {
        Time.timeScale = 0f;
    }

    public void GameResume()
    {
        Time.timeScale = 1f;
    }
}
