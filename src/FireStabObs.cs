/*
 * Flame obstacle whose behaviour comes from an attached ML_FireInHole logic.
 */
using UnityEngine;

/// <summary>
/// 障碍物-火焰喷射。
/// </summary>
public class FireStabObs : ObstacleBase {
    public FireStabObs() {
    }

    protected override void OnInit() {
        AttachObstacle(new ML_FireInHole());
    }
}
