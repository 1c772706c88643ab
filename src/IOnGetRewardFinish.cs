/// <summary>
/// 领奖结束: told when GetPropPanel closes.
/// </summary>
public interface IOnGetRewardFinish
{
    void onFinish();
}
