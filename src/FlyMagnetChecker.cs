using UnityEngine;


/// <summary>
/// 我要飞资源检测
/// </summary>
public class FlyMagnetChecker : MonoBehaviour
{


}
