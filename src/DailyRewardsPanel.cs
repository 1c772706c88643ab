/*
 * A MonoBehaviour whose Start and Update are both empty.
 */
using UnityEngine;

public class DailyRewardsPanel : MonoBehaviour
{

    void Start()
    {

    }

    void Update()
    {

    }
}
