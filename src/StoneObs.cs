using UnityEngine;

/// <summary>
/// 障碍物-岩石。
/// </summary>
public class StoneObs : ObstacleBase {
    public StoneObs() {
    }
}
