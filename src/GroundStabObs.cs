/*
 * Ground spike obstacle whose behaviour comes from an attached ML_GroundStabObs logic.
 */
using UnityEngine;

/// <summary>
/// 障碍物-地刺。
/// </summary>
public class GroundStabObs : ObstacleBase {
    public GroundStabObs() {
    }

    protected override void OnInit() {
        AttachObstacle(new ML_GroundStabObs());
    }
}
