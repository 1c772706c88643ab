using UnityEngine;
using JsonFx.Json;

/// <summary>
/// Empty placeholder behaviour.
/// </summary>
public class DailyRewardsPanel : MonoBehaviour
{

    void Start()
    {

    }

    void Update()
    {

    }
}
