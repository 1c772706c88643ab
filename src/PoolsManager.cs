using UnityEngine;

/// <summary>
/// 对象池管理: the pools stand under this object.
/// </summary>
public class PoolsManager : MonoSingleton<PoolsManager>
{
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
