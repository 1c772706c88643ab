/// <summary>
/// 路障通过方式: whether the role gets by an obstacle on the road at all, or over its top.
/// </summary>
public enum ERoadPass
{
    NoPass,
    UpSide,
}
