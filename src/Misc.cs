using UnityEngine;

/// <summary>
/// 杂项工具
/// </summary>
public static class Misc
{
    public static float Abs(float value)
    {
        return value < 0f ? -value : value;
    }

    /// <summary>
    /// A step from the position toward the target that closes the gap in about the given time.
    /// </summary>
    public static Vector3 MoveToPosition(Vector3 position, Vector3 target, float deltaTime, float time)
    {
        return Vector3.Lerp(position, target, deltaTime / time);
    }
}
