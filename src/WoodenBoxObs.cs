/*
 * Obstacle that adds only a private tag string to ObstacleBase.
 */
using UnityEngine;

public class WoodenBoxObs : ObstacleBase
{
	private const string TAG = "WoodenBox";
}
