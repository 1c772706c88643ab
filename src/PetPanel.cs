using System.Collections.Generic;

/// <summary>
/// 宠物界面: the character list for the unlocked pets; the chosen one runs beside the role.
/// </summary>
public class PetPanel : CharacterPanel
{
    protected override List<int> UnlockedIds()
    {
        return DataCenter.Instance.PetDataHandle.UnlockPets;
    }

    protected override int CurrentId()
    {
        return DataCenter.Instance.PetDataHandle.curPetId;
    }

    protected override void SetCurrent(int id)
    {
        PetDataHandle pets = DataCenter.Instance.PetDataHandle;
        pets.curPetId = id;
        DataCenter.Instance.PetDataHandle = pets;
    }
}
