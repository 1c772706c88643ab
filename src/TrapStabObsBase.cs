using UnityEngine;
/// <summary>
/// 带触发功能的障碍
/// </summary>
public class TrapStabObsBase : ObstacleBase{
	[SerializeField]
	public EAttackItemTriggerType TriggerType;
	/// <summary>
	///出发检查到显示的延迟
	/// 有一些道具从隐藏到显示，可以设置这个值
	/// </summary>
	[SerializeField]
	public float DelayShow;
}
