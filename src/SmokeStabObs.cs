/*
 * Smoke obstacle whose behaviour comes from an attached ML_SmokeStabObs logic.
 */
using UnityEngine;

/// <summary>
/// 障碍物-烟雾。
/// </summary>
public class SmokeStabObs : ObstacleBase {
    public SmokeStabObs() {
    }

    protected override void OnInit() {
        AttachObstacle(new ML_SmokeStabObs());
    }
}
