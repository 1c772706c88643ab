/*
 * Abstract ObstacleBase subclass that adds nothing beyond a protected constructor.
 */
using UnityEngine;

/// <summary>
/// 无法被角色攻击到的障碍物。
/// </summary>
public abstract class UnAttackableObstacle : ObstacleBase {
    protected UnAttackableObstacle() {
    }
}
