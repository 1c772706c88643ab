/// <summary>
/// 随机工具
/// </summary>
public static class RandomHelper
{
    /// <summary>
    /// A number from 0 up to, not including, range.
    /// </summary>
    public static int GetRandom(int range)
    {
        return UnityEngine.Random.Range(0, range);
    }
}
