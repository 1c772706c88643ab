using UnityEngine;

/// <summary>
/// 障碍物-冰柱。
/// </summary>
public class IceObs : ObstacleBase {    
    public IceObs() {
    }     
}
