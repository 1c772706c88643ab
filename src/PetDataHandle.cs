using System.Collections.Generic;

/// <summary>
/// 宠物数据: the pets unlocked and the one chosen.
/// </summary>
public class PetDataHandle
{
    public int curPetId;
    public List<int> UnlockPets = new List<int>();

    public void UnlockPet(int petId)
    {
        if (!UnlockPets.Contains(petId))
        {
            UnlockPets.Add(petId);
        }
        new BindingDataBase().UpdateProperty(BindingDataBase.ClassType.PetDataHandle, this);
    }
}
