/// <summary>
/// 技能消耗: what a skill button spends.
/// </summary>
public enum SkillElementConsume
{
    WhatIsThis,
    ConsumeGold,
    ConsumeDiamond,
}
