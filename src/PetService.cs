using UnityEngine;

/// <summary>
/// 宠物服务: the player's pet of the run, made from its prefab beside the running role, updated
/// with it and put back when the run ends.
/// </summary>
public class PetService : SingletonNoMono<PetService>
{
    private const string PET_PATH = "Prefabs/Pet/";
    private const string PET_POOL = "CharaterPool";

    private Pet mRunningPet;

    public Pet GetRunningPet()
    {
        return mRunningPet;
    }

    public Pet CreateRunningPet(int petId, Vector3 pos)
    {
        Transform prefab = Resources.Load<GameObject>(PET_PATH + petId).transform;
        mRunningPet = PoolsManager.Instance.GetPoolByName(PET_POOL).Spawn(prefab, pos, Quaternion.identity, null).GetComponent<Pet>();
        mRunningPet.Init(petId);
        mRunningPet.Show();
        return mRunningPet;
    }

    public void Update(float deltaTime)
    {
        if (mRunningPet != null)
        {
            mRunningPet.Execute(deltaTime);
        }
    }

    public void ReleaseRunningPet()
    {
        if (mRunningPet != null)
        {
            mRunningPet.Exit();
        }
        mRunningPet = null;
    }
}
