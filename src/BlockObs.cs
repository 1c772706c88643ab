using UnityEngine;

/// <summary>
/// 障碍物-挡板。
/// </summary>
public class BlockObs : ObstacleBase {    
    public BlockObs() {
        
    }
}
