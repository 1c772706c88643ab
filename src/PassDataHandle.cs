using System.Collections.Generic;

/// <summary>
/// 关卡数据: the star count of each pass in pass order (negative while locked), the pass being
/// played and the newest one open.
/// </summary>
public class PassDataHandle
{
    public List<int> PassInfo = new List<int>();
    public int curGamePass;
    public int curUnlockPass;
}
