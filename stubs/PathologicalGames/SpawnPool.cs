// Stand-in for PathologicalGames.SpawnPool (the PoolManager asset): a pool of prefab instances.
// Despawn deactivates an instance and keeps it under the pool; Spawn hands back a kept instance of
// the same prefab before it instantiates a new one.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public class SpawnPool : MonoBehaviour
    {
        // The prefab of every instance this pool made.
        private readonly Dictionary<Transform, Transform> mPrefabOf = new Dictionary<Transform, Transform>();
        private readonly List<Transform> mDespawned = new List<Transform>();

        public Transform Spawn(Transform prefab)
        {
            return Spawn(prefab, Vector3.zero, Quaternion.identity, null);
        }

        // A null parent puts the instance under the pool.
        public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot, Transform parent)
        {
            mDespawned.RemoveAll(t => t == null);
            Transform instance = mDespawned.Find(t => mPrefabOf[t] == prefab);
            if (instance == null)
            {
                instance = Instantiate(prefab, transform);
                mPrefabOf[instance] = prefab;
            }
            mDespawned.Remove(instance);
            instance.parent = parent != null ? parent : transform;
            instance.position = pos;
            instance.rotation = rot;
            instance.gameObject.SetActive(true);
            return instance;
        }

        public void Despawn(Transform instance)
        {
            if (!mPrefabOf.ContainsKey(instance) || mDespawned.Contains(instance))
            {
                Debug.LogError("SpawnPool " + gameObject.name + ": " + instance.name + " not found in SpawnPool");
                return;
            }
            instance.gameObject.SetActive(false);
            instance.parent = transform;
            mDespawned.Add(instance);
        }
    }
}
