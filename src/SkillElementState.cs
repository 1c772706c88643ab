/// <summary>
/// 技能按钮状态: unset, in use (counting down) or ready again.
/// </summary>
public enum SkillElementState
{
    WhatIsThis,
    InUse,
    DisUse,
}
