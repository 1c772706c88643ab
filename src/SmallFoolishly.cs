using UnityEngine;

/// <summary>
/// 小傻瓜
/// </summary>
public class SmallFoolishly : Role
{

}
