/// <summary>
/// 技能消耗: the currency a skill button spends when no prop is held; a value is that currency's
/// prop id, as SkillElement reads it.
/// </summary>
public enum SkillElementConsume
{
    WhatIsThis,
    ConsumeDiamond = PlayerData.DIAMOND_ID,
    ConsumeGold = PlayerData.GOLD_ID,
}
