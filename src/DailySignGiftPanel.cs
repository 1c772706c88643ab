using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// 活动每日签到
/// </summary>
public class DailySignGiftPanel : UIBoxBase
{





}
