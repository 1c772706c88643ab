using UnityEngine;

/// <summary>
/// 展示单位: where the running role is shown at the start of a run.
/// </summary>
public static class GameShowUnit
{
    public static readonly Vector3 Default_Game_ShowPos = new Vector3(0f, 1f, 0f);
}
