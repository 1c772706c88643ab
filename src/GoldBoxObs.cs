using UnityEngine;

/// <summary>
/// 障碍物-金质箱子。
/// </summary>
public class GoldBoxObs : ObstacleBase {    
    public GoldBoxObs() {
    }       
}
