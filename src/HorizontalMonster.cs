using UnityEngine;

/// <summary>
/// 平行怪物实体（移动相关可以挖掘出来）
/// </summary>
public class HorizontalMonster : MonsterBase
{
    public HorizontalMonster()
    {
    }
}
