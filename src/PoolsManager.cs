using PathologicalGames;
using UnityEngine;

/// <summary>
/// 对象池管理: the pools stand under this object, one child a pool, made when first asked for.
/// </summary>
public class PoolsManager : MonoSingleton<PoolsManager>
{
    public SpawnPool GetPoolByName(string poolName)
    {
        Transform pool = transform.Find(poolName);
        if (pool == null)
        {
            pool = new GameObject(poolName).transform;
            pool.SetParent(transform, false);
            pool.gameObject.AddComponent<SpawnPool>();
        }
        return pool.GetComponent<SpawnPool>();
    }

    public void ReturnPrefabToPool(string poolName, Transform instance)
    {
        GetPoolByName(poolName).Despawn(instance);
    }

    /// <summary>
    /// Destroys every pool and what it holds.
    /// </summary>
    public void ReleasePools()
    {
        for (int i = transform.childCount - 1; i >= 0; i--)
        {
            Destroy(transform.GetChild(i).gameObject);
        }
    }
}
