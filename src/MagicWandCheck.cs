/*
 * Trigger that turns obstacles into magic wand pickups. When a collider tagged Item that has an
 * ObstacleBase touches it, the obstacle goes back to ItemPool. A MagicWand item is then spawned in
 * its place and pulled toward the running role over four seconds.
 */
using UnityEngine;
using PathologicalGames;

public class MagicWandCheck : MonoBehaviour
{
    SpawnPool itemPool;
    private void Awake()
    {
        itemPool = MonoSingleton<PoolsManager>.Instance.GetPoolByName("ItemPool");
    }
    private void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("Item"))
        {
            if (col.transform.GetComponent<ObstacleBase>() != null)
            {
                if (itemPool == null)
                {
                    itemPool = MonoSingleton<PoolsManager>.Instance.GetPoolByName("ItemPool");
                }

                // The position is read before the obstacle returns to the pool, so the wand
                // appears exactly where the obstacle stood.
                Vector3 wandPos = col.transform.position;
                MonoSingleton<PoolsManager>.Instance.ReturnPrefabToPool("ItemPool", col.transform);
                Transform wandTransform = SpawnManager.Instance.SpawnItem("MagicWand", "10001", 1);
                if (wandTransform != null)
                {
                    wandTransform.Rotate(new Vector3(-90, 0, 0));
                    wandTransform.parent = col.transform.parent;
                    wandTransform.position = wandPos;
                    wandTransform.GetComponent<PropsBase>().UseAbsorbAnim(RoleService.Instance.GetRunningRole().transform, 0, 4f);
                }
            }
        }
    }
}
