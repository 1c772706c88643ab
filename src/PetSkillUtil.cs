/// <summary>
/// 宠物技能: whether the player's current pet has a skill.
/// </summary>
public static class PetSkillUtil
{
    public static bool IsHasSkill(int skillId)
    {
        PetData pet = ConfigDataT<PetData>.GetData(DataCenter.Instance.PetDataHandle.curPetId);
        return pet != null && pet.skill.ContainsKey(skillId);
    }
}
