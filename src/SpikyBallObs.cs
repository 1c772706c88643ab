/*
 * Spiky ball obstacle exposing an animation state name and a damage setting.
 */
using UnityEngine;

/// <summary>
/// 障碍物-巨型球。
/// </summary>
public class SpikyBallObs : ObstacleBase {
    public string spilyAnimationState;
    [SerializeField]
    public int damage;
    
    public SpikyBallObs() {
    }
}
