/*
 * After Init, counts the given time down once per frame by TimeManager.deltaTime, then returns its
 * own transform to the ItemPool spawn pool. A time of zero or less skips the loop and despawns at
 * once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BellCheck : MonoBehaviour
{
    private float PropTime = 0;

    public void Init(float time)
    {
        PropTime = time;
        StartCoroutine("IEBellCheck");
    }

    protected virtual IEnumerator IEBellCheck()
    {
        while (PropTime > 0)
        {
            PropTime -= TimeManager.deltaTime;

            yield return 0;
        }

        PropTime = 0;

        StopCoroutine("IEBellCheck");

        PathologicalGames.SpawnPool pool = MonoSingleton<PoolsManager>.Instance.GetPoolByName("ItemPool");
        pool.Despawn(transform);
    }
}
