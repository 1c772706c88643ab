using System.Collections.Generic;

/// <summary>
/// 关卡数据: the star count of each pass, in pass order.
/// </summary>
public class PassDataHandle
{
    public List<int> PassInfo = new List<int>() { 0 };
}
