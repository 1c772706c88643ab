using UnityEngine;

/// <summary>
/// 对象生成管理: makes items, scenery, the groups that sections are built of, and effects from
/// their prefabs under Resources through the pools, and takes them back. The tag names who asks.
/// </summary>
public class SpawnManager : SystemBase
{
    public const string ITEM_POOL = "ItemPool";
    public const string SCENERY_POOL = "SceneryPool";
    public const string EFFECT_POOL = "EffectPool";

    private const string ITEM_PATH = "Prefabs/Item/";
    private const string SCENERY_PATH = "Prefabs/Scenery/";
    private const string GROUP_PATH = "Prefabs/Section/";
    private const string EFFECT_PATH = "Prefabs/Effect/";
    // The effects' art is not here: an effect without a prefab of its own is the default one.
    private const string DEFAULT_EFFECT = "Default";

    private static readonly SpawnManager mInstance = new SpawnManager();

    public static SpawnManager Instance
    {
        get
        {
            return mInstance;
        }
    }

    /// <summary>
    /// The item of that prop id, or null when there is no such item.
    /// </summary>
    public Transform SpawnItem(string tag, int id, int count = 1)
    {
        Transform item = Spawn(ITEM_POOL, ITEM_PATH + id);
        ItemBase itemBase = item != null ? item.GetComponent<ItemBase>() : null;
        if (itemBase != null)
        {
            itemBase.mId = id;
        }
        return item;
    }

    public Transform SpawnItem(string tag, string id, int count)
    {
        return SpawnItem(tag, int.Parse(id), count);
    }

    public Transform SpawnScenery(string tag, int id, int count)
    {
        return Spawn(SCENERY_POOL, SCENERY_PATH + id);
    }

    /// <summary>
    /// A road, item or scenery group of a section, by its prefab's name.
    /// </summary>
    public Transform SpawnGroup(string groupName)
    {
        return Spawn(SCENERY_POOL, GROUP_PATH + groupName);
    }

    public Transform SpawnEffect(string effectId)
    {
        GameObject prefab = Resources.Load<GameObject>(EFFECT_PATH + effectId);
        if (prefab == null)
        {
            prefab = Resources.Load<GameObject>(EFFECT_PATH + DEFAULT_EFFECT);
        }
        Transform effect = PoolsManager.Instance.GetPoolByName(EFFECT_POOL).Spawn(prefab.transform);
        effect.gameObject.name = effectId;
        return effect;
    }

    public void DespawnItem(Transform item)
    {
        PoolsManager.Instance.ReturnPrefabToPool(ITEM_POOL, item);
    }

    public void DespawnScenery(Transform scenery)
    {
        PoolsManager.Instance.ReturnPrefabToPool(SCENERY_POOL, scenery);
    }

    public void DespawnEffect(Transform effect)
    {
        PoolsManager.Instance.ReturnPrefabToPool(EFFECT_POOL, effect);
    }

    private Transform Spawn(string poolName, string path)
    {
        GameObject prefab = Resources.Load<GameObject>(path);
        if (prefab == null)
        {
            Logger.Error("Missing prefab " + path);
            return null;
        }
        return PoolsManager.Instance.GetPoolByName(poolName).Spawn(prefab.transform);
    }
}
